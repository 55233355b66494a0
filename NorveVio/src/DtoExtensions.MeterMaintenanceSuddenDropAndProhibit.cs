/*
 * Converts between stored records and their view models in both directions, covering meter
 * maintenance history, meter freezing history, daily and hourly sudden-drop alarms, project task
 * queue entries and project prohibit flags. Each forward method copies the audit fields produced
 * by FromBaseDml or FromBaseHis into the Save and Modify properties, then turns text dates into
 * DateTime values, using DateTime.UnixEpoch when a date is missing or does not parse. The reverse
 * methods build audit fields with ToBaseDml or ToBaseHis and write dates back as text, giving an
 * empty string for the epoch or anything earlier, so a missing date survives a round trip. Daily
 * and hourly alarms share one view model whose DataType the reverse methods check. The freezing
 * and task queue conversions also read shared state from ViewModelMain.Instance.
 */
using System;
using System.Linq;
using LanvoRix;
using BelraRia;
using FensaTia;
using PellaRen;
using ObvoTo;
using AlraVio;

namespace NorveVio
{
    public static partial class DtoExtensions
    {
        /// <summary>
        /// Builds the maintenance history view model from a stored record, parsing its request and
        /// approval timestamps and converting the nested user and target infos. It returns null
        /// instead of a model when the record has no usable maintenance key, so callers must handle
        /// a null result.
        /// </summary>
        public static HistoryByMeterUnitInstallMaintenanceDtoViewModel ToQuarelixBasicType(this HisMeterMaintenanceExtension self)
        {
            // A null, empty or whitespace-only key ends the conversion here, before any audit
            // fields or dates are processed.
            if (string.IsNullOrWhiteSpace(self.MeterMaintenanceKey)) return null;

            // FromBaseDml supplies the eight audit values (save and modify time, user ID, sequence
            // ID and user info) that are copied first in the initializer below.
            var basic = FromBaseDml(self);

            // Both timestamps use the 14-character yyyyMMddHHmmss layout. A null string skips the
            // parse through ?. and a null parse result falls through ??, and both cases store
            // DateTime.UnixEpoch as the marker for "no date".
            var approvalDate = self.ApprovalDt?.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? DateTime.UnixEpoch;
            var reqDate = self.ReqDt?.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? DateTime.UnixEpoch;

            // The nested user infos and the original and target infos are converted only when
            // present. A missing one stays null in the view model rather than becoming an empty
            // object.
            HistoryByMeterUnitInstallMaintenanceDtoViewModel ret = new HistoryByMeterUnitInstallMaintenanceDtoViewModel(null)
            {
                SaveTime = basic.SaveTime,
                SaveUserID = basic.SaveUserID,
                SaveUserSequenceID = basic.SaveUserSequenceID,
                SaveUserInfo = basic.SaveUserInfo,
                ModifyTime = basic.ModifyTime,
                ModifyUserID = basic.ModifyUserID,
                ModifyUserSequenceID = basic.ModifyUserSequenceID,
                ModifyUserInfo = basic.ModifyUserInfo,

                MeterMaintenanceKey = self.MeterMaintenanceKey,
                MeterMaintenanceId = self.MeterMaintenanceId,
                TransferFlag = self.TransferFlag,
                TaskType = self.TaskType,
                TaskStatus = self.TaskStatus,
                TaskFailLog = self.TaskFailLog,
                OriSuyPkMain = self.OriSuyPkMain,
                TgtSuyPkMain = self.TgtSuyPkMain,
                OriMeterMapKey = self.OriMeterMapKey,
                TgtMeterMapKey = self.TgtMeterMapKey,
                ReqDate = reqDate,
                ReqUserSeqId = self.ReqUserSeqId,
                ReqNote = self.ReqNote,
                ApprovalDate = approvalDate,
                ApprovalUserSeqId = self.ApprovalUserSeqId,
                ApprovalNote = self.ApprovalNote,
                OriApprovalKey = self.OriApprovalKey,
                TgtApprovalKey = self.TgtApprovalKey,
                OriMaintenanceKey = self.OriMaintenanceKey,
                TgtMaintenanceKey = self.TgtMaintenanceKey,
                IsTransImg = self.IsTransImg,
                IsTransMeter = self.IsTransMeter,
                IsAutoApproval = self.IsAutoApproval,
                IsMeterUnitRecall = self.IsMeterUnitRecall,
                RecallLocation = self.RecallLocation,
                RecallLocationNote = self.RecallLocationNote,
                ReqUserInfo = self.ReqUserInfo?.ToQuarelixBasicType(),
                ApprovalUserInfo = self.ApprovalUserInfo?.ToQuarelixBasicType(),
                OriginalSuyonggaTotalInfo = self.OriTargetInfo?.ToQuarelixBasicSuyonggaTotalInfoType(),
                TargetSuyonggaTotalInfo = self.TgtTargetInfo?.ToQuarelixBasicSuyonggaTotalInfoType()
            };

            return ret;
        }

        /// <summary>
        /// Reverse of the maintenance history conversion. It turns the view model back into the
        /// stored record, formatting dates as text and converting user infos to their basic data
        /// form.
        /// </summary>
        public static HisMeterMaintenanceExtension ToDtoHHisMeterMaintenanceExtensionType(this HistoryByMeterUnitInstallMaintenanceDtoViewModel self)
        {
            // A null view model is rejected up front, before ToBaseDml reads its audit fields.
            if (self == null)
            {
                throw new NullReferenceException(nameof(self));
            }

            var basic = ToBaseDml(self);

            // Any date at or before the epoch becomes an empty string, so the UnixEpoch marker
            // written by the forward conversion turns back into an empty date field instead of a
            // formatted epoch timestamp.
            string iapprovalDt = self.ApprovalDate <= DateTime.UnixEpoch ? "" : self.ApprovalDate.ToString("yyyyMMddHHmmss");
            string ireqDt = self.ReqDate <= DateTime.UnixEpoch ? "" : self.ReqDate.ToString("yyyyMMddHHmmss");

            // The audit fields use the stored record's Register and LastUpdate names. The original
            // and target infos are not rebuilt from the view model: the OriginalTargetInfo object
            // each total info carries is reused directly, or null when the total info is absent.
            HisMeterMaintenanceExtension ret = new HisMeterMaintenanceExtension
            {
                RegisterDt = basic.RegisterDt,
                RegisterUser = basic.RegisterUser,
                RegisterUserSeqId = basic.RegisterUserSeqId,
                LastUpdateDt = basic.LastUpdateDt,
                LastUpdateUser = basic.LastUpdateUser,
                LastUpdateUserSeqId = basic.LastUpdateUserSeqId,
                RegisterUserInfo = basic.RegisterUserInfo,
                LastUpdateUserInfo = basic.LastUpdateUserInfo,

                MeterMaintenanceKey = self.MeterMaintenanceKey,
                MeterMaintenanceId = self.MeterMaintenanceId,
                TransferFlag = self.TransferFlag,
                TaskType = self.TaskType,
                TaskStatus = self.TaskStatus,
                TaskFailLog = self.TaskFailLog,
                OriSuyPkMain = self.OriSuyPkMain,
                TgtSuyPkMain = self.TgtSuyPkMain,
                OriMeterMapKey = self.OriMeterMapKey,
                TgtMeterMapKey = self.TgtMeterMapKey,
                ReqDt = ireqDt,
                ReqUserSeqId = self.ReqUserSeqId,
                ReqNote = self.ReqNote,
                ApprovalDt = iapprovalDt,
                ApprovalUserSeqId = self.ApprovalUserSeqId,
                ApprovalNote = self.ApprovalNote,
                OriApprovalKey = self.OriApprovalKey,
                TgtApprovalKey = self.TgtApprovalKey,
                OriMaintenanceKey = self.OriMaintenanceKey,
                TgtMaintenanceKey = self.TgtMaintenanceKey,
                IsTransImg = self.IsTransImg,
                IsTransMeter = self.IsTransMeter,
                IsAutoApproval = self.IsAutoApproval,
                IsMeterUnitRecall = self.IsMeterUnitRecall,
                RecallLocation = self.RecallLocation,
                RecallLocationNote = self.RecallLocationNote,
                ReqUserInfo = self.ReqUserInfo?.ToUserBasicDataDtoType(),
                ApprovalUserInfo = self.ApprovalUserInfo?.ToUserBasicDataDtoType(),
                
                OriTargetInfo = self.OriginalSuyonggaTotalInfo?.OriginalTargetInfo,
                TgtTargetInfo = self.TargetSuyonggaTotalInfo?.OriginalTargetInfo
            };


            return ret;
        }

        /// <summary>
        /// Builds the freezing history view model. Three coded fields are turned into display names
        /// by looking them up in the shared common code list, while the remaining fields, including
        /// the stored names, are copied unchanged.
        /// </summary>
        public static HistoryByMeterUnitFreezingDtoViewModel ToQuarelixBasicType(this HisSuyonggaMaintenanceMeterFreezing self)
        {
            if (self == null) throw new ArgumentNullException(nameof(self));

            var basic = FromBaseDml(self);
            // The singleton is read once so that all three lookups below use the same
            // CommonCodeList.
            var mainInstance = ViewModelMain.Instance;

            // For BuildType, FrozenBurstReason and LaggingType, the entry must match both the
            // category in MstIndex and the record's code in MstCode. Its MstDisplayName is stored,
            // or null when no entry matches because FirstOrDefault returns null and ?. stops
            // there. The Iced meter type fields are copied as raw values with no lookup.
            return new HistoryByMeterUnitFreezingDtoViewModel(null)
            {
                SaveTime = basic.SaveTime,
                SaveUserID = basic.SaveUserID,
                SaveUserSequenceID = basic.SaveUserSequenceID,
                SaveUserInfo = basic.SaveUserInfo,
                ModifyTime = basic.ModifyTime,
                ModifyUserID = basic.ModifyUserID,
                ModifyUserSequenceID = basic.ModifyUserSequenceID,
                ModifyUserInfo = basic.ModifyUserInfo,

                MaintenanceKey = self.MaintenanceKey,
                BuildType = mainInstance.CommonCodeList.Where(C => C.MstIndex == CommonIndex.BuildType && C.MstCode == self.BuildType).FirstOrDefault()?.MstDisplayName,
                FrozenBurstReason = mainInstance.CommonCodeList.Where(C => C.MstIndex == CommonIndex.FrozenBurstReason && C.MstCode == self.FrozenBurstReason).FirstOrDefault()?.MstDisplayName,
                LaggingType = mainInstance.CommonCodeList.Where(C => C.MstIndex == CommonIndex.LaggingType && C.MstCode == self.LaggingType).FirstOrDefault()?.MstDisplayName,
                IcedBeforeMeterType = self.IcedBeforeMeterType,
                IcedAfterMeterType = self.IcedAfterMeterType,
                BuildTypeName = self.BuildTypeName,
                FrozenBurstReasonName = self.FrozenBurstReasonName,
                LaggingTypeName = self.LaggingTypeName,
                IcedBeforeMeterTypeName = self.IcedBeforeMeterTypeName,
                IcedAfterMeterTypeName = self.IcedAfterMeterTypeName
            };
        }

        /// <summary>
        /// Builds a notification cell from a total info view model, taking the key from the
        /// SuyonggaInfo part and the maintenance key from HistoryByMeterUnitMaintenance.
        /// </summary>
        public static SuyonggaMeterModNotiDateCell ToNotiCellType(this SuyonggaTotalInfoDtoViewModel self, int userid)
        {
            // The method has no null checks, so both SuyonggaInfo and
            // HistoryByMeterUnitMaintenance must be set before calling. The userid argument is
            // stored as UpdUsrSeqId.
            SuyonggaMeterModNotiDateCell ret = new SuyonggaMeterModNotiDateCell
            {
                SuyPkMain = self.SuyonggaInfo.SuyPkMain,
                MeterMaintenaceKey = self.HistoryByMeterUnitMaintenance.MeterSuyonggaMapKey,
                UpdUsrSeqId = userid,
            };

            return ret;
        }

        /// <summary>
        /// Converts a daily sudden-drop record into the shared alarm view model and tags it with
        /// DayHourType.DAY. That tag is what later allows ToDtoByDayType to convert it back.
        /// </summary>
        public static ProjectCompanySuddenDropAlarmDtoViewModel ToQuarelixBasicType(this DailyProjectCompanySuddendDrop self)
        {
            if (self == null) throw new ArgumentNullException(nameof(self));

            // Alarm records carry history-style audit fields, so FromBaseHis is used here rather
            // than FromBaseDml.
            var basic = FromBaseHis(self);

            // Day fields use the 8-character yyyyMMdd layout with no time part. A value that does
            // not parse falls back to DateTime.UnixEpoch, the same marker the reverse method turns
            // back into an empty string.
            DateTime BaseDay = self.BaseDay.TryParseExtractWithFormat("yyyyMMdd") ?? DateTime.UnixEpoch;
            DateTime StartDay = self.StartDay.TryParseExtractWithFormat("yyyyMMdd") ?? DateTime.UnixEpoch;

            ProjectCompanySuddenDropAlarmDtoViewModel ret = new ProjectCompanySuddenDropAlarmDtoViewModel(null)
            {
                SaveTime = basic.SaveTime,
                SaveUserID = basic.SaveUserID,
                SaveUserSequenceID = basic.SaveUserSequenceID,
                SaveUserInfo = basic.SaveUserInfo,
                ModifyTime = basic.ModifyTime,
                ModifyUserID = basic.ModifyUserID,
                ModifyUserSequenceID = basic.ModifyUserSequenceID,
                ModifyUserInfo = basic.ModifyUserInfo,

                DataType = DayHourType.DAY,
                BaseDay = BaseDay,
                ProjectCompanyMapId = self.ProjectCompanyMapId,
                ProjectCompany = self.HisProjectCompanyMap?.ToQuarelixBasicType(),
                SuddenDropType = self.SuddenDropType,
                StartDay = StartDay,
                ContinueCount = self.ContinueCount,
                ItemVlu1 = self.ItemVlu1,
                ItemVlu2 = self.ItemVlu2,
                ItemVlu3 = self.ItemVlu3,
                ItemVlu4 = self.ItemVlu4,
                AlarmMessage = self.AlarmMessage
            };
            return ret;
        }

        /// <summary>
        /// Reverse of the daily alarm conversion. It accepts only a view model tagged as daily, and
        /// BaseHour is not written because the daily record has no such field here.
        /// </summary>
        public static DailyProjectCompanySuddendDrop ToDtoByDayType(this ProjectCompanySuddenDropAlarmDtoViewModel self)
        {
            if (self == null)
            {
                throw new NullReferenceException("self");
            }

            // A view model built from an hourly record carries DayHourType.HOUR and is rejected
            // here with an ArgumentException. This keeps an hourly alarm from being saved as a
            // daily record and losing its BaseHour.
            if (self.DataType != DayHourType.DAY)
            {
                throw new ArgumentException("DataType");
            }

            // The audit fields are built only after both checks pass, so rejected input never
            // reaches ToBaseHis.
            var basic = ToBaseHis(self);

            // Same epoch rule as the other reverse methods: a day at or before the epoch is
            // written as an empty string, otherwise as yyyyMMdd.
            string iBaseDay = self.BaseDay <= DateTime.UnixEpoch ? "" : self.BaseDay.ToString("yyyyMMdd");
            string iStartDay = self.StartDay <= DateTime.UnixEpoch ? "" : self.StartDay.ToString("yyyyMMdd");

            DailyProjectCompanySuddendDrop ret = new DailyProjectCompanySuddendDrop
            {
                DataSaveDt = basic.DataSaveDt,
                DataSaveUser = basic.DataSaveUser,
                LastUpdateDt = basic.LastUpdateDt,
                LastUpdateUser = basic.LastUpdateUser,

                BaseDay = iBaseDay,
                ProjectCompanyMapId = self.ProjectCompanyMapId,
                HisProjectCompanyMap = self.ProjectCompany?.ToDtoType(),
                SuddenDropType = self.SuddenDropType,
                StartDay = iStartDay,
                ContinueCount = self.ContinueCount,
                ItemVlu1 = self.ItemVlu1,
                ItemVlu2 = self.ItemVlu2,
                ItemVlu3 = self.ItemVlu3,
                ItemVlu4 = self.ItemVlu4,
                AlarmMessage = self.AlarmMessage
            };

            return ret;
        }

        /// <summary>
        /// Hourly counterpart of the daily alarm conversion. It fills the same view model but tags
        /// it with DayHourType.HOUR and also carries BaseHour, which is copied as is without any
        /// parsing.
        /// </summary>
        public static ProjectCompanySuddenDropAlarmDtoViewModel ToQuarelixBasicType(this HourlyProjectCompanySuddendDrop self)
        {
            if (self == null) throw new ArgumentNullException(nameof(self));

            var basic = FromBaseHis(self);

            // Only the day parts are parsed; the hour stays in its own BaseHour field, so BaseDay
            // holds midnight of its day.
            DateTime BaseDay = self.BaseDay.TryParseExtractWithFormat("yyyyMMdd") ?? DateTime.UnixEpoch;
            DateTime StartDay = self.StartDay.TryParseExtractWithFormat("yyyyMMdd") ?? DateTime.UnixEpoch;

            ProjectCompanySuddenDropAlarmDtoViewModel ret = new ProjectCompanySuddenDropAlarmDtoViewModel(null)
            {
                SaveTime = basic.SaveTime,
                SaveUserID = basic.SaveUserID,
                SaveUserSequenceID = basic.SaveUserSequenceID,
                SaveUserInfo = basic.SaveUserInfo,
                ModifyTime = basic.ModifyTime,
                ModifyUserID = basic.ModifyUserID,
                ModifyUserSequenceID = basic.ModifyUserSequenceID,
                ModifyUserInfo = basic.ModifyUserInfo,

                DataType = DayHourType.HOUR,
                BaseDay = BaseDay,
                BaseHour = self.BaseHour,
                ProjectCompanyMapId = self.ProjectCompanyMapId,
                ProjectCompany = self.HisProjectCompanyMap?.ToQuarelixBasicType(),
                SuddenDropType = self.SuddenDropType,
                StartDay = StartDay,
                ContinueCount = self.ContinueCount,
                ItemVlu1 = self.ItemVlu1,
                ItemVlu2 = self.ItemVlu2,
                ItemVlu3 = self.ItemVlu3,
                ItemVlu4 = self.ItemVlu4,
                AlarmMessage = self.AlarmMessage
            };
            return ret;
        }

        /// <summary>
        /// Reverse of the hourly alarm conversion, mirroring ToDtoByDayType but requiring the HOUR
        /// tag and writing BaseHour back.
        /// </summary>
        public static HourlyProjectCompanySuddendDrop ToDtoByHourType(this ProjectCompanySuddenDropAlarmDtoViewModel self)
        {
            if (self == null)
            {
                throw new NullReferenceException("self");
            }

            // A view model tagged DAY is rejected with an ArgumentException, because it has no
            // meaningful BaseHour to store.
            if (self.DataType != DayHourType.HOUR)
            {
                throw new ArgumentException("DataType");
            }

            var basic = ToBaseHis(self);

            // BaseDay and StartDay are written back as yyyyMMdd text, or as an empty string when
            // at or before the epoch.
            string iBaseDay = self.BaseDay <= DateTime.UnixEpoch ? "" : self.BaseDay.ToString("yyyyMMdd");
            string iStartDay = self.StartDay <= DateTime.UnixEpoch ? "" : self.StartDay.ToString("yyyyMMdd");

            HourlyProjectCompanySuddendDrop ret = new HourlyProjectCompanySuddendDrop
            {
                DataSaveDt = basic.DataSaveDt,
                DataSaveUser = basic.DataSaveUser,
                LastUpdateDt = basic.LastUpdateDt,
                LastUpdateUser = basic.LastUpdateUser,

                BaseDay = iBaseDay,
                BaseHour = self.BaseHour,
                ProjectCompanyMapId= self.ProjectCompanyMapId,
                HisProjectCompanyMap = self.ProjectCompany?.ToDtoType(),
                SuddenDropType = self.SuddenDropType,
                StartDay = iStartDay,
                ContinueCount = self.ContinueCount,
                ItemVlu1 = self.ItemVlu1,
                ItemVlu2 = self.ItemVlu2,
                ItemVlu3 = self.ItemVlu3,
                ItemVlu4 = self.ItemVlu4,
                AlarmMessage = self.AlarmMessage
            };

            return ret;
        }

        /// <summary>
        /// Builds a task queue view model from a stored queue entry. Only the forward direction is
        /// defined here, and the method does no null or blank-key check, so a null entry fails when
        /// its fields are read.
        /// </summary>
        public static ProjectTaskQueueDtoViewModel ToQuarelixBasicType(this ProjectTaskQueue self)
        {
            var basic = FromBaseDml(self);
            

            // Unlike the other conversions, this request date is parsed with yyyyMMddHHmm, which
            // has minute precision and no seconds (12 characters). The result falls back to
            // UnixEpoch when the parse returns null.
            DateTime RequestDate = self.ReqDt.TryParseExtractWithFormat("yyyyMMddHHmm") ?? DateTime.UnixEpoch; 
            // CustomerSite is not taken from the queue entry. It comes from the shared
            // ViewModelMain instance at conversion time, so every converted entry gets whatever
            // site is current.
            ProjectTaskQueueDtoViewModel ret = new ProjectTaskQueueDtoViewModel(null)
            {
                SaveTime = basic.SaveTime,
                SaveUserID = basic.SaveUserID,
                SaveUserSequenceID = basic.SaveUserSequenceID,
                ModifyTime = basic.ModifyTime,
                ModifyUserID = basic.ModifyUserID,
                ModifyUserSequenceID = basic.ModifyUserSequenceID,
                SaveUserInfo = basic.SaveUserInfo,
                ModifyUserInfo = basic.ModifyUserInfo,

                RequestDate = RequestDate,
                ReqKey = self.ReqKey,
                TaskType = self.TaskType,
                TaskStatus = self.TaskStatus,               
                ProjectId = self.ProjectId,
                ProjectCompanyMapId = self.ProjectCompanyMapId,
                ProjectName = self.ProjectName,
                CompanyName = self.CompanyName,
                DisplayType = self.DisplayType,
                WorkerType = self.WorkerType,
                JobMngType = self.JobMngType,
                MngReplaceType = self.MngReplaceType,
                MeterType = self.MeterType,
                ReqReason = self.ReqReason,
                ReqReason2 = self.ReqReason2,
                Note = self.Note,
                CustomerSite = ViewModelMain.Instance.CustomerSite
            };


            return ret;
        }



        /// <summary>
        /// Builds the prohibit info view model. A null record throws, while a record without a key
        /// yields null instead of a model.
        /// </summary>
        public static SuyonggaProjectProhibitInfoDtoViewModel ToQuarelixBasicType(this SuyonggaRmProhibit self)
        {
            if (self == null) throw new ArgumentNullException(nameof(SuyonggaRmProhibit));

            // An empty or whitespace-only SuyPkMain ends the conversion with null before the audit
            // fields are read, so callers must handle a null result.
            if (string.IsNullOrWhiteSpace(self.SuyPkMain)) return null;

            var basic = FromBaseDml(self);

            // The stored RmProhibitFlag is exposed under the name ProjectProhibitStatus, and
            // ToDtoType maps it back under the original name.
            SuyonggaProjectProhibitInfoDtoViewModel ret = new SuyonggaProjectProhibitInfoDtoViewModel(null)
            {
                SaveTime = basic.SaveTime,
                SaveUserID = basic.SaveUserID,
                SaveUserSequenceID = basic.SaveUserSequenceID,
                ModifyTime = basic.ModifyTime,
                ModifyUserID = basic.ModifyUserID,
                ModifyUserSequenceID = basic.ModifyUserSequenceID,
                SaveUserInfo = basic.SaveUserInfo,
                ModifyUserInfo = basic.ModifyUserInfo,

                SuyPkMain = self.SuyPkMain,
                ProjectProhibitStatus = self.RmProhibitFlag,
                Reason = self.Reason
            };

            return ret;
        }

        /// <summary>
        /// Reverse of the prohibit conversion. There is no null or key check, so an empty SuyPkMain
        /// is written through unchanged. Such a record would convert back to null through the
        /// forward method.
        /// </summary>
        public static SuyonggaRmProhibit ToDtoType(this SuyonggaProjectProhibitInfoDtoViewModel self)
        {
            var basic = ToBaseDml(self);
            
            // The audit fields come from ToBaseDml, and ProjectProhibitStatus goes back into
            // RmProhibitFlag, so a forward-then-reverse round trip keeps the flag, reason and key.
            SuyonggaRmProhibit ret = new SuyonggaRmProhibit()
            {
                RegisterDt = basic.RegisterDt,
                RegisterUser = basic.RegisterUser,
                RegisterUserSeqId = basic.RegisterUserSeqId,
                LastUpdateDt = basic.LastUpdateDt,
                LastUpdateUser = basic.LastUpdateUser,
                LastUpdateUserSeqId = basic.LastUpdateUserSeqId,
                RegisterUserInfo = basic.RegisterUserInfo,
                LastUpdateUserInfo = basic.LastUpdateUserInfo,
                SuyPkMain = self.SuyPkMain,
                RmProhibitFlag = self.ProjectProhibitStatus,
                Reason = self.Reason
            };

            return ret;
        }
    }
}
