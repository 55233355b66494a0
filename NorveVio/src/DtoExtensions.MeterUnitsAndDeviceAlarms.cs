/*
 * Converts between the storage-side records for device alarm exceptions, communication charges,
 * unidentified receive data, daily communication status alarms, meter calibers, meter unit models,
 * meter units and project customer mappings, and the view models that hold the same data under
 * other field names. ToQuarelixBasicType methods go from record to view model and ToDtoType
 * methods go back, renaming fields such as MeterGuNo to MeterCaliberNumber. Where audit fields are
 * carried, FromBaseDml supplies the Save and Modify values and ToBaseDml the Register and
 * LastUpdate values. Text dates in yyyyMMdd or yyyyMMddHHmmss form become DateTime values, with
 * DateTime.UnixEpoch standing for a date that could not be read, and the reverse methods turn any
 * value at or before the epoch back into an empty string. Several converters return null for a
 * record whose key is blank, so callers must expect null results.
 */
namespace NorveVio
{
    using System;

    using LanvoRix;
    using FensaTia;
    using MelvaNex;
    using PellaRen;

    public static partial class DtoExtensions
    {
        /// <summary>
        /// Builds a DeviceAlarmExceptSetting from the view model, taking the eight register and
        /// last-update audit fields from ToBaseDml and copying SuyPkMain, DeviceAlarmStatus and
        /// Reason as they are. A null view model throws ArgumentNullException, so this method does
        /// not return null.
        /// </summary>
        public static DeviceAlarmExceptSetting? ToDtoType(this DeviceAlarmExceptSettingItemDtoViewModel? self)
        {
            if (self is null)
                throw new ArgumentNullException(nameof(self));

            var baseDml = self.ToBaseDml();
            return new DeviceAlarmExceptSetting()
            {
                RegisterDt = baseDml.RegisterDt,
                RegisterUser = baseDml.RegisterUser,
                RegisterUserSeqId = baseDml.RegisterUserSeqId,
                LastUpdateDt = baseDml.LastUpdateDt,
                LastUpdateUser = baseDml.LastUpdateUser,
                LastUpdateUserSeqId = baseDml.LastUpdateUserSeqId,
                RegisterUserInfo = baseDml.RegisterUserInfo,
                LastUpdateUserInfo = baseDml.LastUpdateUserInfo,

                SuyPkMain = self.SuyPkMain,
                DeviceAlarmStatus = self.DeviceAlarmStatus,
                Reason = self.Reason,
            };
        }

        /// <summary>
        /// Produces the customer total-info view model for an exception setting, with the setting
        /// itself attached as DeviceAlarmExceptSettingItem. The total info comes from the setting's
        /// TargetInfo, so the result is null when that conversion gives null. A null input throws
        /// ArgumentNullException.
        /// </summary>
        public static SuyonggaTotalInfoDtoViewModel? ToQuarelixBasicType(this DeviceAlarmExceptSettingExtension? self)
        {
            if (self is null)
                throw new ArgumentNullException(nameof(self));
            self.FromBaseDml();

            // TargetInfo is converted first. If that conversion yields no total info, the setting
            // itself is never converted.
            var result = self.TargetInfo.ToQuarelixBasicSuyonggaTotalInfoType();
            if (result is null)
                return null;

            // The attached item is built from the DeviceAlarmExceptSetting view of the same
            // object. If self is not of that type, the whole result is null even though the total
            // info was already built.
            var deviceAlarmExceptSetting = self as DeviceAlarmExceptSetting;
            if (deviceAlarmExceptSetting is null)
                return null;
            result.DeviceAlarmExceptSettingItem = deviceAlarmExceptSetting.ToQuarelixBasicType();

            return result;
        }

        /// <summary>
        /// Copies the disposal and termination details of a terminated remote unit into a history
        /// view model. The result is never null. A null TargetInfo, or any TargetInfo that is not a
        /// TerminatedRmUnitData, yields a view model with every field at its default, so a null
        /// check cannot tell the two cases apart.
        /// </summary>
        public static HistoryByRmUnitTerminatedDtoViewModel ToQuarelixBasicType(this TargetInfo? self)
        {
            var terminatedRemoteUnitData = self as TerminatedRmUnitData;

            var result = new HistoryByRmUnitTerminatedDtoViewModel();
            if (terminatedRemoteUnitData is null)
                return result;

            result.RmUnitKey = terminatedRemoteUnitData.RmUnitKey;
            result.DisposalBaseDt = terminatedRemoteUnitData.DisposalBaseDt;
            result.DisposalMngType = terminatedRemoteUnitData.DisposalMngType;
            result.DisposalMngReason = terminatedRemoteUnitData.DisposalMngReason;
            result.DisposalMngNote = terminatedRemoteUnitData.DisposalMngNote;
            result.DisposalRegisterUserInfo = terminatedRemoteUnitData.DisposalRegisterUserInfo;
            result.TerminationBaseDt = terminatedRemoteUnitData.TerminationBaseDt;
            result.TerminationMngReason = terminatedRemoteUnitData.TerminationMngReason;
            result.TerminationMngNote = terminatedRemoteUnitData.TerminationMngNote;
            result.TerminationRegisterUserInfo = terminatedRemoteUnitData.TerminationRegisterUserInfo;

            return result;
        }

        /// <summary>
        /// Maps a communication charge record to its view model and returns null when CommChargeKey
        /// is null, empty or whitespace. Audit fields come from FromBaseDml. MngName is wrapped
        /// into a PersonInChargeViewModel that carries only a Name, and Comm_Charge and RmUnitCount
        /// land in CommCharge and RemoteUnitCount.
        /// </summary>
        public static CommChargeInfoDtoViewModel? ToQuarelixBasicType(this CommChargeExtension? self)
        {
            if (string.IsNullOrWhiteSpace(self.CommChargeKey))
                return null;

            var serviceBaseViewModel = self.FromBaseDml();
            var personInChargeViewModel = new PersonInChargeViewModel()
            {
                Name = self.MngName,
            };
            return new()
            {
                SaveTime = serviceBaseViewModel.SaveTime,
                SaveUserID = serviceBaseViewModel.SaveUserID,
                SaveUserSequenceID = serviceBaseViewModel.SaveUserSequenceID,
                ModifyTime = serviceBaseViewModel.ModifyTime,
                ModifyUserID = serviceBaseViewModel.ModifyUserID,
                ModifyUserSequenceID = serviceBaseViewModel.ModifyUserSequenceID,
                SaveUserInfo = serviceBaseViewModel.SaveUserInfo,
                ModifyUserInfo = serviceBaseViewModel.ModifyUserInfo,
                CommChargeId = self.CommChargeId,
                CommChargeKey = self.CommChargeKey,
                IspType = self.IspType,
                CommType = self.CommType,
                IspCommType = self.IspCommType,
                ContractName = self.ContractName,
                CommCharge = self.Comm_Charge,
                ManagerInfo = personInChargeViewModel,
                Source = self.Source,
                Note = self.Note,
                RemoteUnitCount = self.RmUnitCount,
            };
        }

        /// <summary>
        /// Turns an unidentified receive record into its view model. Both receive times are stored
        /// as yyyyMMddHHmmss text, and a value the parse returns null for becomes
        /// DateTime.UnixEpoch. ToDtoType below treats that value as no time, so such a time goes
        /// back out as an empty string after a round trip.
        /// </summary>
        public static RemoteUnitUnidentifiedReceiveDataDtoViewModel ToQuarelixBasicType(this UnidentifiedReceiveData self)
        {
            var result = new RemoteUnitUnidentifiedReceiveDataDtoViewModel()
            {
                RmUnitKey = self.RmUnitKey,
                IspCommType = self.IspCommType,
                DeviceLoggerKey = self.DeviceLoggerKey,
                ProtocolType = self.ProtocolType,
                CompanyId = self.CompanyId,
                CompanyNm = self.CompanyNm,
                FirstReceiveDateTime = self.FirstReceiveDateTime.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? DateTime.UnixEpoch,
                LastReceiveDateTime = self.LastReceiveDateTime.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? DateTime.UnixEpoch,
            };
            return result;
        }

        /// <summary>
        /// Reverse of the converter above. Each receive time at or before DateTime.UnixEpoch is
        /// written as an empty string, and any later one is written as 14 digits, year first and
        /// seconds last. The epoch check keeps the fallback value from the forward conversion from
        /// being stored as a real time.
        /// </summary>
        public static UnidentifiedReceiveData? ToDtoType(this RemoteUnitUnidentifiedReceiveDataDtoViewModel? self)
        {
            var result = new UnidentifiedReceiveData()
            {
                RmUnitKey = self.RmUnitKey,
                IspCommType = self.IspCommType,
                DeviceLoggerKey = self.DeviceLoggerKey,
                CompanyId = self.CompanyId,
                CompanyNm = self.CompanyNm,
                ProtocolType = self.ProtocolType,
                FirstReceiveDateTime = self.FirstReceiveDateTime <= DateTime.UnixEpoch ? "" : self.FirstReceiveDateTime.ToString("yyyyMMddHHmmss"),
                LastReceiveDateTime = self.LastReceiveDateTime <= DateTime.UnixEpoch ? "" : self.LastReceiveDateTime.ToString("yyyyMMddHHmmss"),
            };
            return result;
        }

        /// <summary>
        /// Maps one receive detail row. ReceiveDateTime is read as yyyyMMddHHmmss and falls back to
        /// DateTime.UnixEpoch when it cannot be read. RmUnitKey and Sequence are copied unchanged.
        /// </summary>
        public static UnidentifiedReceiveDetailDtoViewModel ToQuarelixBasicType(this UnidentifiedReceiveDetail self)
        {
            var result = new UnidentifiedReceiveDetailDtoViewModel()
            {
                RmUnitKey = self.RmUnitKey,
                ReceiveDateTime = self.ReceiveDateTime.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? DateTime.UnixEpoch,
                Sequence = self.Sequence,
            };
            return result;
        }

        /// <summary>
        /// ReceiveDateTime is always formatted as yyyyMMddHHmmss here, with no empty-string case.
        /// RmUnitKey and Sequence are copied as they are.
        /// </summary>
        public static UnidentifiedReceiveDetail? ToDtoType(this UnidentifiedReceiveDetailDtoViewModel? self)
        {
            var result = new UnidentifiedReceiveDetail()
            {
                RmUnitKey = self.RmUnitKey,
                ReceiveDateTime = self.ReceiveDateTime.ToString("yyyyMMddHHmmss"),
                Sequence = self.Sequence,
            };
            return result;
        }

        /// <summary>
        /// Combines three things into one view model: the customer total info built from the alarm
        /// record itself, the converted company info, and the communication status type and
        /// message. A null CompanyInfo leaves CompanyInfoDtoInfo null.
        /// </summary>
        public static HisDailyCommStatusAlarmDtoViewModel ToQuarelixBasicType(this HisDailyCommStatusAlarmExtension self)
        {
            var result = new HisDailyCommStatusAlarmDtoViewModel()
            {
                SuyonggaTotalInfoDtoVM = self?.ToQuarelixBasicSuyonggaTotalInfoType(),
                CompanyInfoDtoInfo = self.CompanyInfo?.ToQuarelixBasicType(),
                CommStatusType = self.CommStatusType,
                CommStatusMsg = self.CommStatusMsg,
            };
            return result;
        }

        #region 계량기 구경 정보

        /// <summary>
        /// Maps a meter caliber definition to its view model, renaming the MeterGu fields to
        /// MeterCaliber ones (MeterGuNo to MeterCaliberNumber, MeterGuBigType to MeterCaliberType),
        /// while MeterGuCode keeps its name. Audit fields come from FromBaseDml. There is no
        /// blank-key check, so this overload always returns a new object.
        /// </summary>
        public static MeterCaliberInfoDtoViewModel? ToQuarelixBasicType(this MeterGuDefine self)
        {
            var serviceBaseViewModel = self.FromBaseDml();
            return new()
            {
                SaveTime = serviceBaseViewModel.SaveTime,
                SaveUserID = serviceBaseViewModel.SaveUserID,
                SaveUserSequenceID = serviceBaseViewModel.SaveUserSequenceID,
                ModifyTime = serviceBaseViewModel.ModifyTime,
                ModifyUserID = serviceBaseViewModel.ModifyUserID,
                ModifyUserSequenceID = serviceBaseViewModel.ModifyUserSequenceID,
                SaveUserInfo = serviceBaseViewModel.SaveUserInfo,
                ModifyUserInfo = serviceBaseViewModel.ModifyUserInfo,
                MeterCaliberFrom = self.MeterGuFrom,
                MeterCaliberTo = self.MeterGuTo,
                MeterCaliberNumber = self.MeterGuNo,
                MeterCaliberName = self.MeterGuName,
                MeterCaliberType = self.MeterGuBigType,
                Note = self.Note,
                MeterGuCode = self.MeterGuCode,
            };
        }

        /// <summary>
        /// Inverse of the caliber mapping above, field for field, taking the audit values from
        /// ToBaseDml. MeterCaliberType goes back into MeterGuBigType and MeterCaliberNumber into
        /// MeterGuNo.
        /// </summary>
        public static MeterGuDefine ToDtoType(this MeterCaliberInfoDtoViewModel self)
        {
            var baseDmlObj = self.ToBaseDml();
            return new MeterGuDefine()
            {
                RegisterDt = baseDmlObj.RegisterDt,
                RegisterUser = baseDmlObj.RegisterUser,
                RegisterUserSeqId = baseDmlObj.RegisterUserSeqId,
                LastUpdateDt = baseDmlObj.LastUpdateDt,
                LastUpdateUser = baseDmlObj.LastUpdateUser,
                LastUpdateUserSeqId = baseDmlObj.LastUpdateUserSeqId,
                RegisterUserInfo = baseDmlObj.RegisterUserInfo,
                LastUpdateUserInfo = baseDmlObj.LastUpdateUserInfo,

                MeterGuFrom = self.MeterCaliberFrom,
                MeterGuTo = self.MeterCaliberTo,
                MeterGuNo = self.MeterCaliberNumber,
                MeterGuName = self.MeterCaliberName,
                MeterGuBigType = self.MeterCaliberType,
                Note = self.Note,
                MeterGuCode = self.MeterGuCode,
            };
        }

        #endregion

        #region 원격검침단위 모델 정보

        /// <summary>
        /// Maps a meter unit model record to its view model. A null record throws
        /// ArgumentNullException, while a record with a blank ModelKey yields null. Otherwise
        /// identifiers, names, CompanyId, Item1 to Item3 and IsUse are copied under the same names,
        /// with audit fields from FromBaseDml.
        /// </summary>
        public static MeterUnitModelInfoDtoViewModel? ToQuarelixBasicType(this ModelInfo? self)
        {
            if (self is null)
                throw new ArgumentNullException(nameof(ModelInfo));

            if (string.IsNullOrWhiteSpace(self.ModelKey))
                return null;

            var serviceBaseViewModel = self.FromBaseDml();
            return new()
            {
                SaveTime = serviceBaseViewModel.SaveTime,
                SaveUserID = serviceBaseViewModel.SaveUserID,
                SaveUserSequenceID = serviceBaseViewModel.SaveUserSequenceID,
                ModifyTime = serviceBaseViewModel.ModifyTime,
                ModifyUserID = serviceBaseViewModel.ModifyUserID,
                ModifyUserSequenceID = serviceBaseViewModel.ModifyUserSequenceID,
                SaveUserInfo = serviceBaseViewModel.SaveUserInfo,
                ModifyUserInfo = serviceBaseViewModel.ModifyUserInfo,
                ModelId = self.ModelId,
                ModelKey = self.ModelKey,
                ModelCode = self.ModelCode,
                ModelName = self.ModelName,
                ModelDesc = self.ModelDesc,
                CompanyId = self.CompanyId,
                Item1 = self.Item1,
                Item2 = self.Item2,
                Item3 = self.Item3,
                IsUse = self.IsUse,
            };
        }

        /// <summary>
        /// Builds a ModelInfo from the view model, with audit values from ToBaseDml and the same
        /// field names. The forward direction's blank-key check has no counterpart here, so every
        /// call yields a new record.
        /// </summary>
        public static ModelInfo? ToDtoType(this MeterUnitModelInfoDtoViewModel? self)
        {
            var baseDmlObj = self.ToBaseDml();
            return new ModelInfo()
            {
                RegisterDt = baseDmlObj.RegisterDt,
                RegisterUser = baseDmlObj.RegisterUser,
                RegisterUserSeqId = baseDmlObj.RegisterUserSeqId,
                LastUpdateDt = baseDmlObj.LastUpdateDt,
                LastUpdateUser = baseDmlObj.LastUpdateUser,
                LastUpdateUserSeqId = baseDmlObj.LastUpdateUserSeqId,
                RegisterUserInfo = baseDmlObj.RegisterUserInfo,
                LastUpdateUserInfo = baseDmlObj.LastUpdateUserInfo,

                ModelId = self.ModelId,
                ModelKey = self.ModelKey,
                ModelCode = self.ModelCode,
                ModelName = self.ModelName,
                ModelDesc = self.ModelDesc,
                CompanyId = self.CompanyId,
                Item1 = self.Item1,
                Item2 = self.Item2,
                Item3 = self.Item3,
                IsUse = self.IsUse,
            };
        }

        #endregion

        #region 원격검침단위 계기 정보

        /// <summary>
        /// Maps a meter unit record to its view model and returns null when MeterUnitKey is blank.
        /// Install, transfer and defect expiration dates are yyyyMMdd text parsed to DateTime, with
        /// DateTime.UnixEpoch as the fallback, while the meter expiry stays a display string.
        /// Several fields are renamed, for example UpJongCode to BusinessSectorCode, JoJungCode to
        /// CalibrationCode, and SuJunNo to both FaucetNumber and FaucetNumberDisplay.
        /// </summary>
        public static MeterUnitInfoDtoViewModel? ToQuarelixBasicType(this MeterUnitInfo? self)
        {
            if (string.IsNullOrWhiteSpace(self.MeterUnitKey))
                return null;

            var serviceBaseViewModel = self.FromBaseDml();
            // Only a date is read here (yyyyMMdd). The receive-data times elsewhere in this class
            // also carry hours, minutes and seconds.
            var meterInsertDt = self.MeterInsertDt.TryParseExtractWithFormat("yyyyMMdd") ?? DateTime.UnixEpoch;
            var meterTransDt = self.MeterTransDt.TryParseExtractWithFormat("yyyyMMdd") ?? DateTime.UnixEpoch;
            var defectExpirationDt = self.DefectExpirationDt.TryParseExtractWithFormat("yyyyMMdd") ?? DateTime.UnixEpoch;
            // MeterExpireDt is formatted by its length instead of being parsed. A null or
            // whitespace value shows as the five-dash placeholder that ToDtoType recognises.
            var meterExpireDt = "-----";
            if (!string.IsNullOrWhiteSpace(self.MeterExpireDt))
            {
                // With a six-character value, 123456 becomes 1234-56. With eight characters,
                // 12345678 becomes 1234-5678 after the first insert and 1234-56-78 after the
                // second, whose index 7 counts the dash already added. Longer values get the same
                // two dashes with the rest kept after them, and lengths 1 to 5 or exactly 7 pass
                // through unchanged.
                if (self.MeterExpireDt.Length == 6)
                    meterExpireDt = self.MeterExpireDt.Insert(4, "-");
                else if (self.MeterExpireDt.Length >= 8)
                    meterExpireDt = self.MeterExpireDt.Insert(4, "-").Insert(7, "-");
                else
                    meterExpireDt = self.MeterExpireDt;
            }
            // CustomerSite is not taken from the record but from the shared
            // ViewModelMain.Instance. Every unit converted here therefore carries the site that is
            // current at conversion time, and ToDtoType does not write it back.
            return new()
            {
                SaveTime = serviceBaseViewModel.SaveTime,
                SaveUserID = serviceBaseViewModel.SaveUserID,
                SaveUserSequenceID = serviceBaseViewModel.SaveUserSequenceID,
                ModifyTime = serviceBaseViewModel.ModifyTime,
                ModifyUserID = serviceBaseViewModel.ModifyUserID,
                ModifyUserSequenceID = serviceBaseViewModel.ModifyUserSequenceID,
                SaveUserInfo = serviceBaseViewModel.SaveUserInfo,
                ModifyUserInfo = serviceBaseViewModel.ModifyUserInfo,

                MeterUnitId = self.MeterUnitId,
                MeterUnitKey = self.MeterUnitKey,
                BusinessSectorCode = self.UpJongCode,
                Caliber = self.MeterGuNo,
                CaliberCode = self.MeterGuCode,
                CaliberType = self.MeterGuBigType,
                CalibrationCode = self.JoJungCode,
                MeterInstallDate = meterInsertDt,
                MeterTransferDate = meterTransDt,
                MeterExpireDate = meterExpireDt,
                DefectExpirationDate = defectExpirationDt,
                MeterDurability = self.MeterDurability,
                MeterKind = self.MeterKind,
                MeterType = self.MeterType,
                MeterModelID = self.ModelId,
                MeterModelCode = self.MeterModelCode,
                MeterSerialNumber = self.MeterSn,
                MeterDesc = self.MeterDesc,
                OriginGisX = self.OriginGisX,
                OriginGisY = self.OriginGisY,
                GisX = self.GisX,
                GisY = self.GisY,
                OriginMeterAddr1 = self.OriginMeterAddr1,
                OriginMeterAddr2 = self.OriginMeterAddr2,
                MeterAddr1 = self.MeterAddr1,
                MeterAddr2 = self.MeterAddr2,
                ItemNumber = self.ThingNo,
                FaucetNumber = self.SuJunNo,
                FaucetNumberDisplay = self.SuJunNo,
                SealSeCode = self.SealngSeCode,
                SealNumber = self.SealngNo,
                BundleNumber = self.BundleNo,
                RecentMaintenanceKey = self.RecentMaintenanceKey,
                RecentMeterJobKey = self.RecentMeterJobKey,
                Note = self.Note,

                CustomerSite = ViewModelMain.Instance.CustomerSite,
            };
        }

        /// <summary>
        /// Reverse of the meter unit mapping. Each DateTime at or before DateTime.UnixEpoch,
        /// including the fallback set while reading, becomes an empty string, and later values
        /// become yyyyMMdd text. A unit read with an unreadable install date is therefore saved
        /// with an empty one. FaucetNumberDisplay and CustomerSite are not copied back.
        /// </summary>
        public static MeterUnitInfo? ToDtoType(this MeterUnitInfoDtoViewModel self)
        {
            var baseDmlObj = self.ToBaseDml();
            // The comparison uses less-or-equal, so any value earlier than the epoch is also
            // written as an empty string, not only the fallback value itself.
            string strMeterInsertDt = self.MeterInstallDate <= DateTime.UnixEpoch ? "" : self.MeterInstallDate.ToString("yyyyMMdd");
            string strMeterTransDt = self.MeterTransferDate <= DateTime.UnixEpoch ? "" : self.MeterTransferDate.ToString("yyyyMMdd");
            // MeterExpireDate is the display string built on the way in, so the "-----"
            // placeholder goes back as an empty string and the display dashes are removed.
            string strMeterExpireDt = self.MeterExpireDate == "-----" ? "" : self.MeterExpireDate?.Replace("-", "");
            string strDefectExpirationDt = self.DefectExpirationDate <= DateTime.UnixEpoch ? "" : self.DefectExpirationDate.ToString("yyyyMMdd");
            return new()
            {
                RegisterDt = baseDmlObj.RegisterDt,
                RegisterUser = baseDmlObj.RegisterUser,
                RegisterUserSeqId = baseDmlObj.RegisterUserSeqId,
                LastUpdateDt = baseDmlObj.LastUpdateDt,
                LastUpdateUser = baseDmlObj.LastUpdateUser,
                LastUpdateUserSeqId = baseDmlObj.LastUpdateUserSeqId,
                RegisterUserInfo = baseDmlObj.RegisterUserInfo,
                LastUpdateUserInfo = baseDmlObj.LastUpdateUserInfo,

                MeterUnitId = self.MeterUnitId,
                MeterUnitKey = self.MeterUnitKey,
                UpJongCode = self.BusinessSectorCode,
                MeterGuNo = self.Caliber,
                MeterGuCode = self.CaliberCode,
                MeterGuBigType = self.CaliberType,
                JoJungCode = self.CalibrationCode,
                MeterInsertDt = strMeterInsertDt,
                MeterTransDt = strMeterTransDt,
                MeterExpireDt = strMeterExpireDt,
                DefectExpirationDt = strDefectExpirationDt,
                MeterDurability = self.MeterDurability,
                MeterKind = self.MeterKind,
                MeterType = self.MeterType,
                ModelId = self.MeterModelID,
                MeterModelCode = self.MeterModelCode,
                MeterSn = self.MeterSerialNumber,
                MeterDesc = self.MeterDesc,
                OriginGisX = self.OriginGisX,
                OriginGisY = self.OriginGisY,
                GisX = self.GisX,
                GisY = self.GisY,
                OriginMeterAddr1 = self.OriginMeterAddr1,
                OriginMeterAddr2 = self.OriginMeterAddr2,
                MeterAddr1 = self.MeterAddr1,
                MeterAddr2 = self.MeterAddr2,
                ThingNo = self.ItemNumber,
                SuJunNo = self.FaucetNumber,
                SealngSeCode = self.SealSeCode,
                SealngNo = self.SealNumber,
                BundleNo = self.BundleNumber,
                RecentMaintenanceKey = self.RecentMaintenanceKey,
                RecentMeterJobKey = self.RecentMeterJobKey,
                Note = self.Note,
            };
        }

        #endregion

        #region 사업 수용가 매핑 정보

        /// <summary>
        /// Maps a project-to-customer mapping record to its view model and returns null when MapKey
        /// is blank. The nested RmUnitUserInfo is converted by its own ToQuarelixBasicType and
        /// stays null when the record has none. RecentRmJobKey and IsPriorityWork are exposed as
        /// RecentRemoteUnitJobKey and IsPriorityWorkFirst, and RmUnitUesrSeqId keeps its spelling
        /// on both sides.
        /// </summary>
        public static ProjectSuyonggaInfoDtoViewModel? ToQuarelixBasicType(this HisProjectSuyonggaMap self)
        {
            if (string.IsNullOrWhiteSpace(self.MapKey))
                return null;

            var serviceBaseViewModel = self.FromBaseDml();
            return new()
            {
                SaveTime = serviceBaseViewModel.SaveTime,
                SaveUserID = serviceBaseViewModel.SaveUserID,
                SaveUserSequenceID = serviceBaseViewModel.SaveUserSequenceID,
                ModifyTime = serviceBaseViewModel.ModifyTime,
                ModifyUserID = serviceBaseViewModel.ModifyUserID,
                ModifyUserSequenceID = serviceBaseViewModel.ModifyUserSequenceID,
                SaveUserInfo = serviceBaseViewModel.SaveUserInfo,
                ModifyUserInfo = serviceBaseViewModel.ModifyUserInfo,
                MapId = self.MapId,
                MapKey = self.MapKey,
                ProjectCompanyMapId = self.ProjectCompanyMapId,
                AsCompanyId = self.AsCompanyId,
                AsCompanyName = self.AsCompanyName,
                SuyPkMain = self.SuyPkMain,
                TeamId = self.TeamId,
                RmUnitUesrSeqId = self.RmUnitUesrSeqId,
                RmUnitUserInfo = self.RmUnitUserInfo?.ToQuarelixBasicType(),
                RecentMaintenanceKey = self.RecentMaintenanceKey,
                RecentRemoteUnitJobKey = self.RecentRmJobKey,
                BuildStatus = self.BuildStatus,
                DisplayType = self.DisplayType,
                RmWorkerType = self.RmWorkerType,
                WorkOrder = self.WorkOrder,
                RejectReason = self.RejectReason,
                IsComplete = self.IsComplete,
                IsActive = self.IsActive,
                Note = self.Note,
                IsPriorityWorkFirst = self.IsPriorityWork,
            };
        }

        /// <summary>
        /// Builds the mapping record back from the view model, with audit values from ToBaseDml.
        /// Only RmUnitUesrSeqId is written for the assigned user, because the nested RmUnitUserInfo
        /// view model is not converted back. The renamed job key and priority flag return to
        /// RecentRmJobKey and IsPriorityWork.
        /// </summary>
        public static HisProjectSuyonggaMap? ToDtoType(this ProjectSuyonggaInfoDtoViewModel self)
        {
            var baseDmlObj = self.ToBaseDml();
            return new HisProjectSuyonggaMap()
            {
                RegisterDt = baseDmlObj.RegisterDt,
                RegisterUser = baseDmlObj.RegisterUser,
                RegisterUserSeqId = baseDmlObj.RegisterUserSeqId,
                LastUpdateDt = baseDmlObj.LastUpdateDt,
                LastUpdateUser = baseDmlObj.LastUpdateUser,
                LastUpdateUserSeqId = baseDmlObj.LastUpdateUserSeqId,
                RegisterUserInfo = baseDmlObj.RegisterUserInfo,
                LastUpdateUserInfo = baseDmlObj.LastUpdateUserInfo,

                MapId = self.MapId,
                MapKey = self.MapKey,
                ProjectCompanyMapId = self.ProjectCompanyMapId,
                AsCompanyId = self.AsCompanyId,
                AsCompanyName = self.AsCompanyName,
                SuyPkMain = self.SuyPkMain,
                TeamId = self.TeamId,
                RmUnitUesrSeqId = self.RmUnitUesrSeqId,
                RecentMaintenanceKey = self.RecentMaintenanceKey,
                RecentRmJobKey = self.RecentRemoteUnitJobKey,
                BuildStatus = self.BuildStatus,
                DisplayType = self.DisplayType,
                RmWorkerType = self.RmWorkerType,
                WorkOrder = self.WorkOrder,
                RejectReason = self.RejectReason,
                IsComplete = self.IsComplete,
                IsActive = self.IsActive,
                Note = self.Note,
                IsPriorityWork = self.IsPriorityWorkFirst,
            };
        }

        #endregion
    }
}
