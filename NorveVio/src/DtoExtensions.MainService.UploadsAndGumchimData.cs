/*
 * Converts between the service-layer records in PellaRen and the view models used on this side,
 * one static extension per direction: ToQuarelixBasicType builds a view model and ToDtoType or
 * ToTempSuyonggaDtoType builds the record back. Meter readings nest: each hourly record becomes an
 * item, a daily record carries its converted hourly items, and the total, daily, hourly, real-time
 * and per-cycle records are poured into a totals view model built first from their shared
 * TargetInfo part. Date strings are parsed with fixed formats and fall back to the Unix epoch. The
 * reverse turns epoch-or-earlier dates into empty strings. Audit columns travel through
 * FromBaseDml and ToBaseDml.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using LanvoRix;
using FensaTia;

using PellaRen;

namespace NorveVio
{
    public static partial class DtoExtensions
    {
        /// <summary>
        /// Flattens a totals view model into a temporary customer record by pulling fields from
        /// three nested parts. Each part is read with ?., so a missing SuyonggaInfo, MeterUnitInfo
        /// or MeterManInfo leaves its fields null instead of throwing. The addresses come from the
        /// Org address pair of SuyonggaInfo. The sector code lands in UpJong, and the meter-man
        /// code and contact land in MeterMan and MeterManTelNo.
        /// </summary>
        public static PellaRen.Model.NoneDB.TempSuyonggaInfo ToTempSuyonggaDtoType(this SuyonggaTotalInfoDtoViewModel self)
        {
            ToBaseDml(self);
            PellaRen.Model.NoneDB.TempSuyonggaInfo ret = new PellaRen.Model.NoneDB.TempSuyonggaInfo
            {
                SuyPkFull = self.SuyonggaInfo?.SuyPkFull,
                SuyPk2 = self.SuyonggaInfo?.SuyPk2,

                SuyName = self.SuyonggaInfo?.SuyName,

                SuyAddr1 = self.SuyonggaInfo?.OrgSuyAddr1,
                SuyAddr2 = self.SuyonggaInfo?.OrgSuyAddr2,

                SuyTelNo = self.SuyonggaInfo?.SuyTelNo,
                SuyPhoneNo = self.SuyonggaInfo?.SuyPhoneNo,

                UpJong = self.MeterUnitInfo?.BusinessSectorCode,

                MeterMan = self.MeterManInfo?.MeterManCode,
                MeterManTelNo = self.MeterManInfo?.MeterManContact
            };
            return ret;
        }
        /// <summary>
        /// Reverse of ToDtoType below. It maps the temporary record onto the flat view model,
        /// renaming UpJong, MeterMan and MeterManTelNo to their descriptive names. There is no null
        /// check, so a null record fails on the first member read.
        /// </summary>
        public static TempSuyonggaInfoDtoViewModel ToQuarelixBasicType(this PellaRen.Model.NoneDB.TempSuyonggaInfo self)
        {
            TempSuyonggaInfoDtoViewModel ret = new TempSuyonggaInfoDtoViewModel(null)
            {
                SuyPkFull = self.SuyPkFull,
                SuyPk2 = self.SuyPk2,

                SuyName = self.SuyName,

                SuyAddr1 = self.SuyAddr1,
                SuyAddr2 = self.SuyAddr2,

                SuyTelNo = self.SuyTelNo,
                SuyPhoneNo = self.SuyPhoneNo,

                BusinessSectorCode = self.UpJong,
                MeterManCode = self.MeterMan,
                MeterManContact = self.MeterManTelNo
            };
            return ret;
        }
        /// <summary>
        /// Builds a temporary customer record from the flat view model with the same renames in the
        /// other direction, so a record taken through ToQuarelixBasicType and back keeps all ten
        /// fields.
        /// </summary>
        public static PellaRen.Model.NoneDB.TempSuyonggaInfo ToDtoType(this TempSuyonggaInfoDtoViewModel self)
        {
            ToBaseDml(self);
            PellaRen.Model.NoneDB.TempSuyonggaInfo ret = new PellaRen.Model.NoneDB.TempSuyonggaInfo
            {
                SuyPkFull = self.SuyPkFull,
                SuyPk2 = self.SuyPk2,

                SuyName = self.SuyName,

                SuyAddr1 = self.SuyAddr1,
                SuyAddr2 = self.SuyAddr2,

                SuyTelNo = self.SuyTelNo,
                SuyPhoneNo = self.SuyPhoneNo,

                UpJong = self.BusinessSectorCode,
                MeterMan = self.MeterManCode,
                MeterManTelNo = self.MeterManContact

            };
            return ret;
        }
        /// <summary>
        /// Copies the six verification counts one-to-one. A null result throws
        /// ArgumentNullException before any count is read.
        /// </summary>
        public static RemoteUnitChangeUploadVerificationResultDtoViewModel ToQuarelixBasicType(this PellaRen.ChangeUploadVerificationResult self)
        {
            if (self == null)
            {
                throw new ArgumentNullException(nameof(self));
            }

            RemoteUnitChangeUploadVerificationResultDtoViewModel ret
                = new RemoteUnitChangeUploadVerificationResultDtoViewModel(null)
                {
                    DuplicateListCount = self.DuplicateListCount,
                    NotAssetCount = self.NotAssetCount,
                    UnusedDeviceCount = self.UnusedDeviceCount,
                    DisposedOrTerminatedDeviceCount = self.DisposedOrTerminatedDeviceCount,
                    OtherErrorsCount = self.OtherErrorsCount,
                    VerificationSuccessCount = self.VerificationSuccessCount
                };
            return ret;
        }
        /// <summary>
        /// Inverse of the verification-result conversion above, copying the same six counts back.
        /// For a null input this direction throws NullReferenceException carrying the text "self",
        /// not ArgumentNullException.
        /// </summary>
        public static PellaRen.ChangeUploadVerificationResult ToDtoType(this RemoteUnitChangeUploadVerificationResultDtoViewModel self)
        {
            if (self == null)
            {
                throw new NullReferenceException(nameof(self));
            }

            PellaRen.ChangeUploadVerificationResult ret
                = new PellaRen.ChangeUploadVerificationResult
                {
                    DuplicateListCount = self.DuplicateListCount,
                    NotAssetCount = self.NotAssetCount,
                    UnusedDeviceCount = self.UnusedDeviceCount,
                    DisposedOrTerminatedDeviceCount = self.DisposedOrTerminatedDeviceCount,
                    OtherErrorsCount = self.OtherErrorsCount,
                    VerificationSuccessCount = self.VerificationSuccessCount
                };
            return ret;
        }
        /// <summary>
        /// Only the old and new device identifiers are carried, so a row round-trips exactly
        /// through this method and the ToDtoType below it.
        /// </summary>
        public static RemoteUnitChangeUploadRowDtoViewModel ToQuarelixBasicType(this PellaRen.RmUnitChangeUploadRow self)
        {
            if (self == null)
            {
                throw new ArgumentNullException(nameof(self));
            }

            RemoteUnitChangeUploadRowDtoViewModel ret
                = new RemoteUnitChangeUploadRowDtoViewModel(null)
                {
                    OldImeiUuid = self.OldImeiUuid,
                    NewImeiUuid = self.NewImeiUuid
                };
            return ret;
        }
        public static PellaRen.RmUnitChangeUploadRow ToDtoType(this RemoteUnitChangeUploadRowDtoViewModel self)
        {
            if (self == null)
            {
                throw new NullReferenceException(nameof(self));
            }

            PellaRen.RmUnitChangeUploadRow ret
                = new PellaRen.RmUnitChangeUploadRow
                {
                    OldImeiUuid = self.OldImeiUuid,
                    NewImeiUuid = self.NewImeiUuid
                };
            return ret;
        }
        /// <summary>
        /// Builds a row result view model in two parts. The eight audit values come from
        /// FromBaseDml, and the row's own identifiers, step, row number, both device identifiers
        /// and their validity statuses and memos are copied directly.
        /// </summary>
        public static RemoteUnitChangeUploadRowResultDtoViewModel ToQuarelixBasicType(this PellaRen.RmUnitChangeUploadRowInfo self)
        {
            if (self == null)
            {
                throw new ArgumentNullException(nameof(self));
            }

            // The audit fields are read from this intermediate model and not from the row, so any
            // mapping of register and update columns to save and modify fields is decided inside
            // FromBaseDml.
            ServiceBaseViewModel serviceBaseViewModel
                = FromBaseDml(self);

            RemoteUnitChangeUploadRowResultDtoViewModel ret
                = new RemoteUnitChangeUploadRowResultDtoViewModel(null)
                {
                    SaveTime = serviceBaseViewModel.SaveTime,
                    SaveUserID = serviceBaseViewModel.SaveUserID,
                    SaveUserSequenceID = serviceBaseViewModel.SaveUserSequenceID,
                    SaveUserInfo = serviceBaseViewModel.SaveUserInfo,
                    ModifyTime = serviceBaseViewModel.ModifyTime,
                    ModifyUserID = serviceBaseViewModel.ModifyUserID,
                    ModifyUserSequenceID = serviceBaseViewModel.ModifyUserSequenceID,
                    ModifyUserInfo = serviceBaseViewModel.ModifyUserInfo,

                    ChangeUploadRowId = self.ChangeUploadRowId,
                    ChangeUploadRowKey = self.ChangeUploadRowKey,
                    ChangeUploadKey = self.ChangeUploadKey,
                    RmMaintenanceKey = self.RmMaintenanceKey,
                    UploadStep = self.UploadStep,
                    RowNum = self.RowNum,
                    OldImeiUuid = self.OldImeiUuid,
                    NewImeiUuid = self.NewImeiUuid,
                    OldValidStatus = self.OldValidStatus,
                    OldValidStatusMemo = self.OldValidStatusMemo,
                    NewValidStatus = self.NewValidStatus,
                    NewValidStatusMemo = self.NewValidStatusMemo
                };
            return ret;
        }
        /// <summary>
        /// Inverse of the row result conversion. Audit values come from ToBaseDml's tuple, and the
        /// row fields are copied straight back.
        /// </summary>
        public static PellaRen.RmUnitChangeUploadRowInfo ToDtoType(this RemoteUnitChangeUploadRowResultDtoViewModel self)
        {
            if (self == null)
            {
                throw new NullReferenceException(nameof(self));
            }

            // The deconstruction is positional: the tuple's first six items are the register and
            // last-update values, and the two user-info items come last. Reordering the tuple
            // inside ToBaseDml would silently swap these assignments.
            var (registerDt, registerUser, registerUserSeqId, lastUpdateDt, lastUpdateUser, lastUpdateUserSeqId, registerUserInfo, lastUpdateUserInfo) = ToBaseDml(self);

            PellaRen.RmUnitChangeUploadRowInfo ret
            = new PellaRen.RmUnitChangeUploadRowInfo
            {
                RegisterDt = registerDt,
                RegisterUser = registerUser,
                RegisterUserSeqId = registerUserSeqId,
                LastUpdateDt = lastUpdateDt,
                LastUpdateUser = lastUpdateUser,
                LastUpdateUserSeqId = lastUpdateUserSeqId,
                RegisterUserInfo = registerUserInfo,
                LastUpdateUserInfo = lastUpdateUserInfo,

                ChangeUploadRowId = self.ChangeUploadRowId,
                ChangeUploadRowKey = self.ChangeUploadRowKey,
                ChangeUploadKey = self.ChangeUploadKey,
                RmMaintenanceKey = self.RmMaintenanceKey,
                UploadStep = self.UploadStep,
                RowNum = self.RowNum,
                OldImeiUuid = self.OldImeiUuid,
                NewImeiUuid = self.NewImeiUuid,
                OldValidStatus = self.OldValidStatus,
                OldValidStatusMemo = self.OldValidStatusMemo,
                NewValidStatus = self.NewValidStatus,
                NewValidStatusMemo = self.NewValidStatusMemo
            };
            return ret;
        }
        /// <summary>
        /// Renames the upload record's short field names to descriptive ones. For example, SuJungNo
        /// becomes FaucetNumber and ErrorMsg becomes UploadFailReason. With no null check, a null
        /// record fails when its first member is read.
        /// </summary>
        public static SuyonggaUploadInfoDtoViewModel ToQuarelixBasicType(this PellaRen.SuyonggaUploadInfo self)
        {
            SuyonggaUploadInfoDtoViewModel ret
                = new SuyonggaUploadInfoDtoViewModel(null)
                {
                    SiGunGuCode = self.SiGunGuCode,
                    SuyonggaManagementNumber = self.SuyMngNo,
                    ThingNumber = self.ThingNo,
                    FaucetNumber = self.SuJungNo,
                    UploadFailReason = self.ErrorMsg
                };
            return ret;
        }
        /// <summary>
        /// Exact inverse of the upload-info conversion above, so every one of the five fields
        /// survives a round trip.
        /// </summary>
        public static PellaRen.SuyonggaUploadInfo ToDtoType(this SuyonggaUploadInfoDtoViewModel self)
        {
            PellaRen.SuyonggaUploadInfo ret
                = new PellaRen.SuyonggaUploadInfo
                {
                    SiGunGuCode = self.SiGunGuCode,
                    SuyMngNo = self.SuyonggaManagementNumber,
                    ThingNo = self.ThingNumber,
                    SuJungNo = self.FaucetNumber,
                    ErrorMsg = self.UploadFailReason
                };
            return ret;
        }

        /// <summary>
        /// Turns one hourly reading into an item tagged HOUR. It copies the hourly status,
        /// timestamp, dawn flag, meter, usage and pattern values, both customer keys and the
        /// receive status. A null record throws ArgumentNullException with the parameter name
        /// "HourlyData".
        /// </summary>
        public static MeteringResultItemDtoViewModel ToQuarelixBasicType(this PellaRen.HourlyData self)
        {
            if (self == null)
            {
                throw new ArgumentNullException(nameof(PellaRen.HourlyData));
            }

            DateTime baseDay = self.BaseDay.TryParseExtractWithFormat("yyyyMMdd") ?? DateTime.UnixEpoch;
            DateTime baseHour = self.BaseHour.TryParseExtractWithFormat("HH") ?? DateTime.UnixEpoch;

            MeteringResultItemDtoViewModel ret
                = new MeteringResultItemDtoViewModel(null)
                {
                    DataType = MeteringResultDataType.HOUR,

                    MeteringStatusByHour = self.HourlyGumchimStatus,
                    MeteringDateTime = self.BaseDateTime,
                    IsMidnight = self.IsDawn,

                    MeteringValue = self.MeterValue,
                    MeteringUsage = self.UsedValue,
                    MeteringPattern = self.PatternValue,

                    SuyPkMain = self.SuyPkMain,
                    SuyPkRm = self.SuyPkRm,

                    DataReceiveStatus = self.DataReceiveStatus,
                    DataReceiveStatusDetail = self.DataReceiveStatusDetail
                };

            return ret;
        }
        /// <summary>
        /// Turns one daily reading into an item tagged DAY. Its DataByHour is filled by running
        /// each of the day's hourly records through the hourly conversion above, so a null hourly
        /// element throws there, and a null HourlyData list makes Select throw.
        /// </summary>
        public static MeteringResultItemDtoViewModel ToQuarelixBasicType(this PellaRen.DailyData self)
        {
            if (self == null)
            {
                throw new ArgumentNullException(nameof(PellaRen.DailyData));
            }

            DateTime baseMonth = self.BaseMonth.TryParseExtractWithFormat("yyyyMM") ?? DateTime.UnixEpoch;
            DateTime baseDay = self.BaseDay.TryParseExtractWithFormat("dd") ?? DateTime.UnixEpoch;
            // BaseHour is parsed as a ten-digit year, month, day and hour string. When
            // TryParseExtractWithFormat yields null, AltMeteringDateTime becomes the Unix epoch
            // instead of staying unset.
            DateTime altMeteringDateTime = self.BaseHour.TryParseExtractWithFormat("yyyyMMddHH") ?? DateTime.UnixEpoch;

            MeteringResultItemDtoViewModel ret
                = new MeteringResultItemDtoViewModel(null)
                {
                    DataType = MeteringResultDataType.DAY,

                    MeteringStatusByDay = self.DailyGumchimStatus,
                    MeteringDateTime = self.BaseDateTime,
                    AltMeteringDateTime = altMeteringDateTime,

                    MeteringDayOfWeek = self.GumchimDayOfWeek,

                    AbnormalUsageList = self.AbnormalUsedTypeList,

                    MeteringValue = self.MeterValue,
                    MeteringUsage = self.UsedValue,
                    MeteringPattern = self.PatternValue,

                    DataByHour = self.HourlyData.Select(i => i.ToQuarelixBasicType()).ToList(),

                    SuyPkMain = self.SuyPkMain,
                    SuyPkRm = self.SuyPkRm
                };

            return ret;
        }

        /// <summary>
        /// Builds the full customer view from a total-metering record. The main info holds one DAY
        /// item per daily record. The sub info holds the hourly items of the first day only.
        /// </summary>
        public static SuyonggaTotalInfoDtoViewModel ToQuarelixBasicType(this PellaRen.TotalGumchimData self)
        {
            if (self == null)
            {
                throw new ArgumentNullException(nameof(TotalGumchimData));
            }

            // The pattern cast requires the DTO to derive from TargetInfo. A type outside that
            // hierarchy ends in InvalidCastException rather than a null result. A null from
            // ToQuarelixBasicSuyonggaTotalInfoType is only logged, and null is returned to the
            // caller.
            SuyonggaTotalInfoDtoViewModel? ret
                = ((self as PellaRen.TargetInfo) ?? throw new InvalidCastException(nameof(TotalGumchimData))).ToQuarelixBasicSuyonggaTotalInfoType();
            if (ret == null)
            {
                LogUtil.AddLog("suyonggaTotalInfoDtoVM is NULL", LogType.ERROR);
            }
            else
            {
                // Only the main info's type, abnormal-sign string and pattern range are set here.
                // Everything else on ret comes from the TargetInfo conversion.
                ret.MeteringResultInfo.DataType = MeteringResultDataType.DAY;
                ret.MeteringResultInfo.AbnormalSignListAsString = self.AbnormalSigns;
                ret.MeteringResultInfo.PatternValidRange = self.PatternEffectiveRange;

                ret.MeteringResultInfo.MeteringResultItemList
                    = self.DailyData.Select(i => i.ToQuarelixBasicType()).ToList();
                //== 패턴 유효기간을 데이터에 적용
                ret.MeteringResultInfo.MeteringResultItemList.ForEach(i => i.PatternValidRange = self.PatternEffectiveRange);

                //== 일검침 완료시
                if (!ret.MeteringResultInfo.MeteringResultItemList.IsNullOrEmpty())
                {
                    // First cannot throw here, because the list was just checked to be non-empty.
                    MeteringResultItemDtoViewModel? dataByDay
                        = ret.MeteringResultInfo.MeteringResultItemList.First();
                    // Every item built from DailyData is tagged DAY by the daily conversion, so
                    // for these items the type test passes and the hourly list decides the branch.
                    if (dataByDay != null
                        && dataByDay.DataType == MeteringResultDataType.DAY
                        && !dataByDay.DataByHour.IsNullOrEmpty())
                    {
                        IEnumerable<MeteringResultItemDtoViewModel> dataByHour
                            = dataByDay.DataByHour!;
                        // The sub info is filled only when the first day has hourly items.
                        // Otherwise it keeps whatever the TargetInfo conversion gave it.
                        ret.MeteringResultSubInfo.DataType = MeteringResultDataType.HOUR;
                        ret.MeteringResultSubInfo.PatternValidRange = self.PatternEffectiveRange;
                        // ToList copies the list but not the items. The sub info's hourly items
                        // are the same objects as the first day's DataByHour, so the range set on
                        // them also shows up inside that day item.
                        ret.MeteringResultSubInfo.MeteringResultItemList
                            = dataByHour.ToList();
                        //== 패턴 유효기간을 데이터에 적용
                        ret.MeteringResultSubInfo.MeteringResultItemList.ForEach(i => i.PatternValidRange = self.PatternEffectiveRange);
                    }
                }
            }

            return ret;
        }
        /// <summary>
        /// Same flow as the total-metering conversion: DAY items in the main info, and the first
        /// day's hourly items in the sub info when it has any. Here the source is a daily-metering
        /// record.
        /// </summary>
        public static SuyonggaTotalInfoDtoViewModel ToQuarelixBasicType(this PellaRen.DailyGumchimData self)
        {
            if (self == null)
            {
                throw new ArgumentNullException(nameof(DailyGumchimData));
            }

            SuyonggaTotalInfoDtoViewModel? ret
                = ((self as PellaRen.TargetInfo) ?? throw new InvalidCastException(nameof(DailyGumchimData))).ToQuarelixBasicSuyonggaTotalInfoType();
            if (ret == null)
            {
                LogUtil.AddLog("suyonggaTotalInfoDtoVM is NULL", LogType.ERROR);
            }
            else
            {
                ret.MeteringResultInfo.DataType = MeteringResultDataType.DAY;
                ret.MeteringResultInfo.AbnormalSignListAsString = self.AbnormalSigns;
                ret.MeteringResultInfo.PatternValidRange = self.PatternEffectiveRange;

                ret.MeteringResultInfo.MeteringResultItemList
                    = self.DailyData.Select(i => i.ToQuarelixBasicType()).ToList();
                //== 패턴 유효기간을 데이터에 적용
                ret.MeteringResultInfo.MeteringResultItemList.ForEach(i => i.PatternValidRange = self.PatternEffectiveRange);

                //== 일검침 완료시
                if (!ret.MeteringResultInfo.MeteringResultItemList.IsNullOrEmpty())
                {
                    MeteringResultItemDtoViewModel? dataByDay
                        = ret.MeteringResultInfo.MeteringResultItemList.First();
                    if (dataByDay != null
                        && dataByDay.DataType == MeteringResultDataType.DAY
                        && !dataByDay.DataByHour.IsNullOrEmpty())
                    {
                        IEnumerable<MeteringResultItemDtoViewModel> dataByHour
                            = dataByDay.DataByHour!;
                        ret.MeteringResultSubInfo.DataType = MeteringResultDataType.HOUR;
                        ret.MeteringResultSubInfo.PatternValidRange = self.PatternEffectiveRange;
                        ret.MeteringResultSubInfo.MeteringResultItemList
                            = dataByHour.ToList();
                        //== 패턴 유효기간을 데이터에 적용
                        ret.MeteringResultSubInfo.MeteringResultItemList.ForEach(i => i.PatternValidRange = self.PatternEffectiveRange);
                    }
                }
            }

            return ret;
        }
        /// <summary>
        /// Fills only the main info, tagging it HOUR and listing one item per hourly record. The
        /// sub info is not touched, and the items carry no nested hourly data.
        /// </summary>
        public static SuyonggaTotalInfoDtoViewModel ToQuarelixBasicType(this PellaRen.HourlyGumchimData self)
        {
            if (self == null)
            {
                throw new ArgumentNullException(nameof(HourlyGumchimData));
            }

            SuyonggaTotalInfoDtoViewModel? ret
                = ((self as PellaRen.TargetInfo) ?? throw new InvalidCastException(nameof(HourlyGumchimData))).ToQuarelixBasicSuyonggaTotalInfoType();
            if (ret == null)
            {
                LogUtil.AddLog("suyonggaTotalInfoDtoVM is NULL", LogType.ERROR);
            }
            else
            {
                ret.MeteringResultInfo.DataType = MeteringResultDataType.HOUR;
                ret.MeteringResultInfo.AbnormalSignListAsString = self.AbnormalSigns;
                ret.MeteringResultInfo.PatternValidRange = self.PatternEffectiveRange;

                ret.MeteringResultInfo.MeteringResultItemList
                    = self.HourlyData.Select(i => i.ToQuarelixBasicType()).ToList();
                //== 패턴 유효기간을 데이터에 적용
                ret.MeteringResultInfo.MeteringResultItemList.ForEach(i => i.PatternValidRange = self.PatternEffectiveRange);
            }

            return ret;
        }
        /// <summary>
        /// Real-time data uses its own block, MeteringResultItemInfoByRealTime. The main and sub
        /// infos are left as the TargetInfo conversion built them, and no pattern range is applied.
        /// </summary>
        public static SuyonggaTotalInfoDtoViewModel ToQuarelixBasicType(this PellaRen.RealTimeGumchimData self)
        {
            if (self == null)
            {
                throw new ArgumentNullException(nameof(RealTimeGumchimData));
            }

            SuyonggaTotalInfoDtoViewModel? ret
                = ((self as PellaRen.TargetInfo) ?? throw new InvalidCastException(nameof(RealTimeGumchimData))).ToQuarelixBasicSuyonggaTotalInfoType();

            if (ret == null)
            {
                LogUtil.AddLog("suyonggaTotalInfoDtoVM is NULL", LogType.ERROR);
            }
            else
            {
                // The three status lists and the management type are assigned as references from
                // the record, not copied element by element.
                ret.MeteringResultItemInfoByRealTime.DataType = MeteringResultDataType.REALTIME;

                ret.MeteringResultItemInfoByRealTime.DeviceAlarmList = self.DeviceAlarmStatusList;
                ret.MeteringResultItemInfoByRealTime.AbnormalUsageList = self.AbnormalUsedTypeList;
                ret.MeteringResultItemInfoByRealTime.CommStatusList = self.CommStatusTypeList;

                ret.MeteringResultItemInfoByRealTime.ManagementHistoryType = self.MngType;
            }
            return ret;
        }
        /// <summary>
        /// Per-cycle data fills the main info with the baseline start, end and usage values and two
        /// cycle comparisons, each holding start, end, usage, difference and difference rate. It
        /// adds one DAY item per daily record.
        /// </summary>
        public static SuyonggaTotalInfoDtoViewModel ToQuarelixBasicType(this PellaRen.GumchimDataPerCycle self)
        {
            if (self == null)
            {
                throw new ArgumentNullException(nameof(GumchimDataPerCycle));
            }

            SuyonggaTotalInfoDtoViewModel? ret
                = ((self as PellaRen.TargetInfo) ?? throw new InvalidCastException(nameof(GumchimDataPerCycle))).ToQuarelixBasicSuyonggaTotalInfoType();
            if (ret == null)
            {
                LogUtil.AddLog("suyonggaTotalInfoDtoVM is NULL", LogType.ERROR);
            }
            else
            {
                //== 패턴 약식검침 
                ret.MeteringResultInfo.DataType = MeteringResultDataType.PEROID;
                ret.MeteringResultInfo.AbnormalSignListAsString = self.AbnormalSigns;
                ret.MeteringResultInfo.PatternValidRange = self.PatternEffectiveRange;
                ret.MeteringResultInfo.BaseStartMeterValue = self.BaseStartMeterValue;
                ret.MeteringResultInfo.BaseEndMeterValue = self.BaseEndMeterValue;
                ret.MeteringResultInfo.BaseUsageValue = self.BaseUsageValue;
                ret.MeteringResultInfo.FirstCycleStartMeterValue = self.FirstCycleStartMeterValue;
                ret.MeteringResultInfo.FirstCycleEndMeterValue = self.FirstCycleEndMeterValue;
                ret.MeteringResultInfo.FirstCycleDiffRate = self.FirstCycleDiffRate;
                ret.MeteringResultInfo.FirstCycleUsageValue = self.FirstCycleUsageValue;
                ret.MeteringResultInfo.FirstCycleDiff = self.FirstCycleDiff;
                ret.MeteringResultInfo.SecondCycleStartMeterValue = self.SecondCycleStartMeterValue;
                ret.MeteringResultInfo.SecondCycleEndMeterValue = self.SecondCycleEndMeterValue;
                ret.MeteringResultInfo.SecondCycleDiffRate = self.SecondCycleDiffRate;
                ret.MeteringResultInfo.SecondCycleUsageValue = self.SecondCycleUsageValue;
                ret.MeteringResultInfo.SecondCycleDiff = self.SecondCycleDiff;

                // Each daily item still carries its own hourly items from the daily conversion.
                // Unlike the total and daily conversions, no sub info is built from them.
                ret.MeteringResultInfo.MeteringResultItemList
                    = self.DailyData.Select(i => i.ToQuarelixBasicType()).ToList();
                //== 패턴 유효기간을 데이터에 적용
                ret.MeteringResultInfo.MeteringResultItemList.ForEach(i => i.PatternValidRange = self.PatternEffectiveRange);
            }

            return ret;
        }


        /// <summary>
        /// Maps a monthly charge-link record to its history item. Three string dates are parsed
        /// with fixed formats: base day and metering date as eight-digit year-month-day, and save
        /// time with hours, minutes and seconds appended. An unparsable date becomes the Unix
        /// epoch.
        /// </summary>
        public static MonthlyChargeLinkHistoryIDetailtemDtoViewModel ToQuarelixBasicType(this PellaRen.MonthChargeGumchimSend self)
        {
            if (self == null)
            {
                throw new ArgumentNullException(nameof(MonthChargeGumchimSend));
            }

            DateTime baseDay = self.BaseDay.TryParseExtractWithFormat("yyyyMMdd") ?? DateTime.UnixEpoch;
            DateTime meteringDate = self.NowGumDate.TryParseExtractWithFormat("yyyyMMdd") ?? DateTime.UnixEpoch;
            DateTime dataSaveDate = self.DataSaveDt.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? DateTime.UnixEpoch;

            MonthlyChargeLinkHistoryIDetailtemDtoViewModel ret
                = new MonthlyChargeLinkHistoryIDetailtemDtoViewModel(null)
                {
                    BaseDay = baseDay,

                    SuyPkMain = self.SuyPkMain,
                    SuyPkRm = self.SuyPkRm,

                    MeteringPeriod = self.GumJugi,

                    ChargeBaseDay = self.TaxGumChimIl,

                    AbnormalStatus = self.AbnormalStatus,

                    TaxMeteringSendType = self.TaxGumChimSendType,

                    BeforeMeteringCode = self.BefGumCode,
                    BeforeMeteringValue = self.BefGumChim,
                    BeforeUsage = self.BefUsed,

                    MeteringDate = meteringDate,
                    NowMeteringValue = self.NowGumChim,
                    NowUsage = self.NowUsed,

                    TaxMeteringSendStatus = self.TaxGumChimSendStatus,
                    TaxMeteringAbnormalStatus = self.TaxGumChimAbnormalStatus,

                    DataSaveDate = dataSaveDate
                };

            return ret;
        }
        /// <summary>
        /// Inverse of the monthly charge-link conversion. The three DateTime values are written
        /// back as strings in the same formats the forward direction parses.
        /// </summary>
        public static PellaRen.MonthChargeGumchimSend ToDtoType(this MonthlyChargeLinkHistoryIDetailtemDtoViewModel self)
        {
            if (self == null)
            {
                throw new ArgumentNullException(nameof(MonthlyChargeLinkHistoryIDetailtemDtoViewModel));
            }

            ToBaseDml(self);

            // Any date at or before the Unix epoch becomes an empty string. So an unparsable date
            // that the forward conversion turned into the epoch comes back as "" rather than as a
            // formatted epoch date.
            string baseDay = (self.BaseDay <= DateTime.UnixEpoch) ? "" : self.BaseDay.ToString("yyyyMMdd");
            string nowGumDate = (self.MeteringDate <= DateTime.UnixEpoch) ? "" : self.MeteringDate.ToString("yyyyMMdd");
            string dataSaveDt = (self.DataSaveDate <= DateTime.UnixEpoch) ? "" : self.DataSaveDate.ToString("yyyyMMddHHmmss");

            PellaRen.MonthChargeGumchimSend ret
                = new PellaRen.MonthChargeGumchimSend
                {
                    BaseDay = baseDay,

                    SuyPkMain = self.SuyPkMain,
                    SuyPkRm = self.SuyPkRm,

                    GumJugi = self.MeteringPeriod,

                    TaxGumChimIl = self.ChargeBaseDay,

                    AbnormalStatus = self.AbnormalStatus,

                    TaxGumChimSendType = self.TaxMeteringSendType,

                    BefGumCode = self.BeforeMeteringCode,
                    BefGumChim = self.BeforeMeteringValue,
                    BefUsed = self.BeforeUsage,

                    NowGumDate = nowGumDate,
                    NowGumChim = self.NowMeteringValue,
                    NowUsed = self.NowUsage,

                    TaxGumChimSendStatus = self.TaxMeteringSendStatus,
                    TaxGumChimAbnormalStatus = self.TaxMeteringAbnormalStatus,

                    DataSaveDt = dataSaveDt
                };

            return ret;
        }

    }
}
