/*
 * Converts meter unit install records and device alarm exception settings between the service
 * types and the screen view models, in both directions. Each ToQuarelixBasicType reads the audit
 * fields through FromBaseDml, parses the compact date text into dates, and copies the other fields
 * into a new view model. Each ToDtoType takes the audit fields back through ToBaseDml and formats
 * the dates as text again. Both directions must use the same patterns, yyyyMMddHHmmss for the
 * meter, receive and test times and yyyyMM for the new meter expiry, or a saved record will not
 * read back. The methods share no state and build a new object on every call.
 */
using System;
using System.Runtime.CompilerServices;

using LanvoRix;

using FensaTia;

using PellaRen;

namespace NorveVio;

public static partial class DtoExtensions
{
    /// <summary>
    /// Builds the screen model for one install result. A null record gives a null view model rather
    /// than an exception, so callers that map optional results must handle null. The reverse
    /// ToDtoType throws in the same case.
    /// </summary>
    public static MeterUnitInstallResultInfoDtoViewModel? ToQuarelixBasicType(this MeterUnitInstallResult self)
    {
        // An extension method can be called on a null reference. This check turns a missing record
        // into a null result instead of failing at the first member access below.
        if (self == null)
        {
            return null;
        }

        // FromBaseDml supplies the audit values used in the first block of the initializer: save
        // and modify time, user id, user sequence id and user info. It is reached only after the
        // null check.
        var vm = self.FromBaseDml();

        // The service record keeps each date as text. The null-conditional skips parsing when the
        // text is null, so a missing meter time stays a null MeteringDate, and whatever
        // TryParseExtractWithFormat returns is what the view model receives.
        var metering = self.MeterDt?.TryParseExtractWithFormat("yyyyMMddHHmmss");
        // The test and receive times use the same fourteen-digit pattern, from year down to
        // seconds, as the metering time.
        var test = self.TestDt?.TryParseExtractWithFormat("yyyyMMddHHmmss");
        var receive = self.RcvDt?.TryParseExtractWithFormat("yyyyMMddHHmmss");

        // The expiry uses the shorter six-digit pattern, so the record holds only a year and a
        // month. ToDtoType writes it back with the same pattern.
        var newMeterExp = self.NewMeterExpireDt?.TryParseExtractWithFormat("yyyyMM");

        // Most fields are copied as they are. TestResultMeterSn is renamed to TestMeterSerialNo,
        // and VerificationResult and AbnormalReasonList take screen names. BuildUseInfo is mapped
        // through its own ToQuarelixBasicType, and the null-conditional leaves it null when it is
        // absent.
        return new MeterUnitInstallResultInfoDtoViewModel()
        {
            // ServiceBaseViewModel
            SaveTime = vm.SaveTime,
            SaveUserID = vm.SaveUserID,
            SaveUserSequenceID = vm.SaveUserSequenceID,
            ModifyTime = vm.ModifyTime,
            ModifyUserID = vm.ModifyUserID,
            ModifyUserSequenceID = vm.ModifyUserSequenceID,
            SaveUserInfo = vm.SaveUserInfo,
            ModifyUserInfo = vm.ModifyUserInfo,
            // MeterUnitInstallResultInfoDtoViewModel
            MaintenanceKey = self.MaintenanceKey,
            SuyPkMain = self.SuyPkMain,
            MeterUnitInstallResultId = self.MeterUnitInstallResultId,
            MeterUnitInstallResultKey = self.MeterUnitInstallResultKey,
            MeterUnitKey = self.MeterUnitKey,
            BeforeMeterUnitKey = self.BeforeMeterUnitKey,
            WorkMeterType = self.WorkMeterType,
            WorkOrder = self.WorkOrder,
            IsEnvMeterTypeSkip = self.IsEnvMeterTypeSkip,
            IsEnvCommTestSkip = self.IsEnvCommTestSkip,
            IsEnvCommTestSnSkip = self.IsEnvCommTestSnSkip,
            IsCommTest = self.IsCommTest,
            RcvTotalData = self.RcvTotalData,
            MeteringDate = metering,
            ReceiveDate = receive,
            TestDate = test,
            TestResultMeterValue = self.TestResultMeterValue,
            TestMeterSerialNo = self.TestResultMeterSn,
            OriSuyAddr1 = self.OriSuyAddr1,
            OriSuyAddr2 = self.OriSuyAddr2,
            OriGisX = self.OriGisX,
            OriGisY = self.OriGisY,
            LastSuyAddr1 = self.LastSuyAddr1,
            LastSuyAddr2 = self.LastSuyAddr2,
            LastGisX = self.LastGisX,
            LastGisY = self.LastGisY,
            MeterTypeMismatch = self.MeterTypeMismatch,
            OldMeterType = self.OldMeterType,
            NewMeterType = self.NewMeterType,
            MeterSerialNoMismatch = self.MeterSerialNoMismatch,
            OldMeterSn = self.OldMeterSn,
            NewMeterSn = self.NewMeterSn,
            OldMeterValue = self.OldMeterValue,
            NewMeterValue = self.NewMeterValue,
            IsImpossibleMeterValue = self.IsImpossibleMeterValue,
            BuildType = self.BuildType,
            IsFrozenBreak = self.IsFrozenBreak,
            FrozenReason = self.FrozenReason,
            LaggingType = self.LaggingType,
            NewMeterExpireDate = newMeterExp,
            NewModelId = self.NewModelId,
            NewMeterGuNo = self.NewMeterGuNo,
            NewSealngSeCde = self.NewSealngSeCde,
            NewModelName = self.NewModelName,
            VerificationRst = self.VerificationResult,
            AbnormalReasons = self.AbnormalReasonList,

            OldMeterGuNo = self.OldMeterGuNo,

            BeforeMeterValue = self.BeforeMeterValue,
            BeforeGumchimDt = self.BeforeGumchimDt,
            BeforeUsagedValue = self.BeforeUsagedValue,
            EstimatedUsagedValue = self.EstimatedUsagedValue,
            BuildUse = self.BuildUse,
            BuildUseCodeInfo = self.BuildUseInfo?.ToQuarelixBasicType(),
        };
    }

    /// <exception cref="ArgumentNullException"/>
    public static MeterUnitInstallResult ToDtoType(this MeterUnitInstallResultInfoDtoViewModel self)
    {
        // A null view model is rejected here with ArgumentNullException, although the reverse
        // mapping returns null. After the check, ToBaseDml returns the eight audit values as a
        // tuple that is deconstructed by position. Its order must stay register time, register
        // user, register sequence id, last update time, last update user, last update sequence id,
        // then the two user info values, or the values land in the wrong fields without any
        // compile error.
        if (self == null)
        {
            throw new ArgumentNullException(nameof(self));
        }

        (
            var baseRegisterDt,
            var baseRegisterUser,
            var baseRegisterUid,
            var baseLastUpdateDt,
            var baseLastUpdateUser,
            var baseLastUpdateUid,
            var baseRegisterUserInfo,
            var baseLastUpdateUserInfoTup
        ) = self.ToBaseDml();

        // Dates are written back as compact text: 2024-03-05 14:07:09 becomes "20240305140709".
        // The format must stay the same as the one parsed in ToQuarelixBasicType, or a saved
        // record will not read back into a date. A null date stays null, so the service field is
        // left unset rather than sent as empty text.
        var meterDt = self.MeteringDate?.ToString("yyyyMMddHHmmss");
        var rcvDt = self.ReceiveDate?.ToString("yyyyMMddHHmmss");
        var testDt = self.TestDate?.ToString("yyyyMMddHHmmss");

        // Only year and month are written, so any day or time on NewMeterExpireDate is dropped.
        // Reloading the record gives back that month, not the exact value that was set.
        var newMeterExpireDt = self.NewMeterExpireDate?.ToString("yyyyMM");

        // Not every field goes back. VerificationRst, AbnormalReasons, OldMeterGuNo,
        // BeforeMeterValue, BeforeGumchimDt, BeforeUsagedValue and EstimatedUsagedValue are read
        // by ToQuarelixBasicType but are not set on the service record here. TestMeterSerialNo
        // returns to TestResultMeterSn. BuildUseCodeInfo is converted through its own ToDtoType
        // only when present, so a null stays null.
        return new MeterUnitInstallResult
        {
            RegisterDt = baseRegisterDt,
            RegisterUser = baseRegisterUser,
            RegisterUserSeqId = baseRegisterUid,
            LastUpdateDt = baseLastUpdateDt ,
            LastUpdateUser = baseLastUpdateUser,
            LastUpdateUserSeqId = baseLastUpdateUid,
            RegisterUserInfo = baseRegisterUserInfo,
            LastUpdateUserInfo = baseLastUpdateUserInfoTup,

            MaintenanceKey = self.MaintenanceKey,
            SuyPkMain = self.SuyPkMain,
            MeterUnitInstallResultId = self.MeterUnitInstallResultId,
            MeterUnitInstallResultKey = self.MeterUnitInstallResultKey,
            MeterUnitKey = self.MeterUnitKey,
            BeforeMeterUnitKey = self.BeforeMeterUnitKey,
            WorkMeterType = self.WorkMeterType,
            WorkOrder = self.WorkOrder,
            IsEnvMeterTypeSkip = self.IsEnvMeterTypeSkip,
            IsEnvCommTestSkip = self.IsEnvCommTestSkip,
            IsEnvCommTestSnSkip = self.IsEnvCommTestSnSkip,
            IsCommTest = self.IsCommTest,
            RcvTotalData = self.RcvTotalData,
            MeterDt = meterDt,
            RcvDt = rcvDt,
            TestDt = testDt,
            TestResultMeterValue = self.TestResultMeterValue,
            TestResultMeterSn = self.TestMeterSerialNo,
            OriSuyAddr1 = self.OriSuyAddr1,
            OriSuyAddr2 = self.OriSuyAddr2,
            OriGisX = self.OriGisX,
            OriGisY = self.OriGisY,
            LastSuyAddr1 = self.LastSuyAddr1,
            LastSuyAddr2 = self.LastSuyAddr2,
            LastGisX = self.LastGisX,
            LastGisY = self.LastGisY,
            MeterTypeMismatch = self.MeterTypeMismatch,
            OldMeterType = self.OldMeterType,
            NewMeterType = self.NewMeterType,
            MeterSerialNoMismatch = self.MeterSerialNoMismatch,
            OldMeterSn = self.OldMeterSn,
            NewMeterSn = self.NewMeterSn,
            OldMeterValue = self.OldMeterValue,
            NewMeterValue = self.NewMeterValue,
            IsImpossibleMeterValue = self.IsImpossibleMeterValue,
            BuildType = self.BuildType,
            IsFrozenBreak = self.IsFrozenBreak,
            FrozenReason = self.FrozenReason,
            LaggingType = self.LaggingType,
            NewMeterExpireDt = newMeterExpireDt,
            NewModelId = self.NewModelId,
            NewMeterGuNo = self.NewMeterGuNo,
            NewSealngSeCde = self.NewSealngSeCde,
            NewModelName = self.NewModelName,

            BuildUse = self.BuildUse,
            BuildUseInfo = self.BuildUseCodeInfo?.ToDtoType(),
        };
    }

    /// <summary>
    /// Builds the screen model for the fuller install info record. The first part of the
    /// initializer repeats the install result mapping field for field, with the same date patterns
    /// and renames. The last block adds the WorkAdd, Mng, meter model, bar code and meter user
    /// fields. As with the install result mapping, a null record yields null rather than an
    /// exception.
    /// </summary>
    public static MeterUnitInstallInfoDtoViewModel? ToQuarelixBasicType(this MeterUnitInstallInfo self)
    {
        // This check is needed because the extension can be reached with a null receiver. Without
        // it, FromBaseDml and the member reads below would run on a missing record.
        if (self == null)
        {
            return null;
        }

        // The audit values come from FromBaseDml, the same source the other two view model
        // mappings in this class use.
        var vm = self.FromBaseDml();

        // A null text value leaves the date null. Present text goes through
        // TryParseExtractWithFormat with the year-to-second pattern that ToDtoType for
        // MeterUnitInstallInfo writes.
        var metering = self.MeterDt?.TryParseExtractWithFormat("yyyyMMddHHmmss");
        var test = self.TestDt?.TryParseExtractWithFormat("yyyyMMddHHmmss");
        var receive = self.RcvDt?.TryParseExtractWithFormat("yyyyMMddHHmmss");

        // The six-digit year and month pattern must match the one ToDtoType for
        // MeterUnitInstallInfo uses when it formats NewMeterExpireDate.
        var newMeterExp = self.NewMeterExpireDt?.TryParseExtractWithFormat("yyyyMM");

        // This initializer is a separate copy with no shared helper. A field added to the install
        // result mapping above is not carried here unless it is also added to this list, and the
        // same holds the other way round.
        return new MeterUnitInstallInfoDtoViewModel()
        {
            // ServiceBaseViewModel
            SaveTime = vm.SaveTime,
            SaveUserID = vm.SaveUserID,
            SaveUserSequenceID = vm.SaveUserSequenceID,
            ModifyTime = vm.ModifyTime,
            ModifyUserID = vm.ModifyUserID,
            ModifyUserSequenceID = vm.ModifyUserSequenceID,
            SaveUserInfo = vm.SaveUserInfo,
            ModifyUserInfo = vm.ModifyUserInfo,
            // MeterUnitInstallResultInfoDtoViewModel
            MaintenanceKey = self.MaintenanceKey,
            SuyPkMain = self.SuyPkMain,
            MeterUnitInstallResultId = self.MeterUnitInstallResultId,
            MeterUnitInstallResultKey = self.MeterUnitInstallResultKey,
            MeterUnitKey = self.MeterUnitKey,
            BeforeMeterUnitKey = self.BeforeMeterUnitKey,
            WorkMeterType = self.WorkMeterType,
            WorkOrder = self.WorkOrder,
            IsEnvMeterTypeSkip = self.IsEnvMeterTypeSkip,
            IsEnvCommTestSkip = self.IsEnvCommTestSkip,
            IsEnvCommTestSnSkip = self.IsEnvCommTestSnSkip,
            IsCommTest = self.IsCommTest,
            RcvTotalData = self.RcvTotalData,
            MeteringDate = metering,
            ReceiveDate = receive,
            TestDate = test,
            TestResultMeterValue = self.TestResultMeterValue,
            TestMeterSerialNo = self.TestResultMeterSn,
            OriSuyAddr1 = self.OriSuyAddr1,
            OriSuyAddr2 = self.OriSuyAddr2,
            OriGisX = self.OriGisX,
            OriGisY = self.OriGisY,
            LastSuyAddr1 = self.LastSuyAddr1,
            LastSuyAddr2 = self.LastSuyAddr2,
            LastGisX = self.LastGisX,
            LastGisY = self.LastGisY,
            MeterTypeMismatch = self.MeterTypeMismatch,
            OldMeterType = self.OldMeterType,
            NewMeterType = self.NewMeterType,
            MeterSerialNoMismatch = self.MeterSerialNoMismatch,
            OldMeterSn = self.OldMeterSn,
            NewMeterSn = self.NewMeterSn,
            OldMeterValue = self.OldMeterValue,
            NewMeterValue = self.NewMeterValue,
            IsImpossibleMeterValue = self.IsImpossibleMeterValue,
            BuildType = self.BuildType,
            IsFrozenBreak = self.IsFrozenBreak,
            FrozenReason = self.FrozenReason,
            LaggingType = self.LaggingType,
            NewMeterExpireDate = newMeterExp,
            NewModelId = self.NewModelId,
            NewMeterGuNo = self.NewMeterGuNo,
            NewSealngSeCde = self.NewSealngSeCde,
            NewModelName = self.NewModelName,
            VerificationRst = self.VerificationResult,
            AbnormalReasons = self.AbnormalReasonList,

            OldMeterGuNo = self.OldMeterGuNo,

            BeforeMeterValue = self.BeforeMeterValue,
            BeforeGumchimDt = self.BeforeGumchimDt,
            BeforeUsagedValue = self.BeforeUsagedValue,
            EstimatedUsagedValue = self.EstimatedUsagedValue,
            BuildUse = self.BuildUse,
            BuildUseCodeInfo = self.BuildUseInfo?.ToQuarelixBasicType(),
            // MeterUnitInstallInfoDtoViewModel
            WorkAddProjectId = self.WorkAddProjectId,
            WorkAddCompanyId = self.WorkAddCompanyId,
            WorkAddMngType = self.WorkAddMngType,
            WorkAddWorkDivisionCode = self.WorkAddWorkDivisionCode,
            WorkAddWorkReasonCode = self.WorkAddWorkReasonCode,
            MngRst = self.MngRst,
            MngNoteIndex = self.MngNoteIndex,
            MngNote = self.MngNote,
            MeterModelCode = self.MeterModelCode,
            BarCodeValue = self.BarCodeValue,
            MeterUserSeqId = self.MeterUserSeqId,
        };
    }

    /// <exception cref="ArgumentNullException"/>
    public static MeterUnitInstallInfo ToDtoType(this MeterUnitInstallInfoDtoViewModel self)
    {
        // As in the install result ToDtoType, a null model throws ArgumentNullException naming the
        // self parameter. The tuple from ToBaseDml that follows is also deconstructed by position,
        // so its element order must match the eight names listed.
        if (self == null)
        {
            throw new ArgumentNullException(nameof(self));
        }

        (
            var baseRegisterDt,
            var baseRegisterUser,
            var baseRegisterUid,
            var baseLastUpdateDt,
            var baseLastUpdateUser,
            var baseLastUpdateUid,
            var baseRegisterUserInfo,
            var baseLastUpdateUserInfoTup
        ) = self.ToBaseDml();

        // The text produced here must match the pattern read back in ToQuarelixBasicType for
        // MeterUnitInstallInfo.
        var meterDt = self.MeteringDate?.ToString("yyyyMMddHHmmss");
        // Receive and test times go back to RcvDt and TestDt. The names differ between the view
        // model and the service record, so each pair has to be matched by hand when fields are
        // renamed.
        var rcvDt = self.ReceiveDate?.ToString("yyyyMMddHHmmss");
        var testDt = self.TestDate?.ToString("yyyyMMddHHmmss");

        // Only year and month survive. A record saved from this model and then reloaded returns
        // the month, not the exact value that was set.
        var newMeterExpireDt = self.NewMeterExpireDate?.ToString("yyyyMM");

        // As with the install result record, the verification result, abnormal reasons, old meter
        // GuNo and the Before and Estimated values are not written back. The WorkAdd, Mng, model
        // code, bar code and meter user fields are copied with no conversion.
        return new MeterUnitInstallInfo
        {
            RegisterDt = baseRegisterDt,
            RegisterUser = baseRegisterUser,
            RegisterUserSeqId = baseRegisterUid,
            LastUpdateDt = baseLastUpdateDt,
            LastUpdateUser = baseLastUpdateUser,
            LastUpdateUserSeqId = baseLastUpdateUid,
            RegisterUserInfo = baseRegisterUserInfo,
            LastUpdateUserInfo = baseLastUpdateUserInfoTup,

            MaintenanceKey = self.MaintenanceKey,
            SuyPkMain = self.SuyPkMain,
            MeterUnitInstallResultId = self.MeterUnitInstallResultId,
            MeterUnitInstallResultKey = self.MeterUnitInstallResultKey,
            MeterUnitKey = self.MeterUnitKey,
            BeforeMeterUnitKey = self.BeforeMeterUnitKey,
            WorkMeterType = self.WorkMeterType,
            WorkOrder = self.WorkOrder,
            IsEnvMeterTypeSkip = self.IsEnvMeterTypeSkip,
            IsEnvCommTestSkip = self.IsEnvCommTestSkip,
            IsEnvCommTestSnSkip = self.IsEnvCommTestSnSkip,
            IsCommTest = self.IsCommTest,
            RcvTotalData = self.RcvTotalData,
            MeterDt = meterDt,
            RcvDt = rcvDt,
            TestDt = testDt,
            TestResultMeterValue = self.TestResultMeterValue,
            TestResultMeterSn = self.TestMeterSerialNo,
            OriSuyAddr1 = self.OriSuyAddr1,
            OriSuyAddr2 = self.OriSuyAddr2,
            OriGisX = self.OriGisX,
            OriGisY = self.OriGisY,
            LastSuyAddr1 = self.LastSuyAddr1,
            LastSuyAddr2 = self.LastSuyAddr2,
            LastGisX = self.LastGisX,
            LastGisY = self.LastGisY,
            MeterTypeMismatch = self.MeterTypeMismatch,
            OldMeterType = self.OldMeterType,
            NewMeterType = self.NewMeterType,
            MeterSerialNoMismatch = self.MeterSerialNoMismatch,
            OldMeterSn = self.OldMeterSn,
            NewMeterSn = self.NewMeterSn,
            OldMeterValue = self.OldMeterValue,
            NewMeterValue = self.NewMeterValue,
            IsImpossibleMeterValue = self.IsImpossibleMeterValue,
            BuildType = self.BuildType,
            IsFrozenBreak = self.IsFrozenBreak,
            FrozenReason = self.FrozenReason,
            LaggingType = self.LaggingType,
            NewMeterExpireDt = newMeterExpireDt,
            NewModelId = self.NewModelId,
            NewMeterGuNo = self.NewMeterGuNo,
            NewSealngSeCde = self.NewSealngSeCde,
            NewModelName = self.NewModelName,

            BuildUse = self.BuildUse,

            WorkAddProjectId = self.WorkAddProjectId,
            WorkAddCompanyId = self.WorkAddCompanyId,
            WorkAddMngType = self.WorkAddMngType,
            WorkAddWorkDivisionCode = self.WorkAddWorkDivisionCode,
            WorkAddWorkReasonCode = self.WorkAddWorkReasonCode,
            MngRst = self.MngRst,
            MngNoteIndex = self.MngNoteIndex,
            MngNote = self.MngNote,
            MeterModelCode = self.MeterModelCode,
            BarCodeValue = self.BarCodeValue,
            MeterUserSeqId = self.MeterUserSeqId,
        };
    }

    /// <exception cref="ArgumentNullException"/>
    public static DeviceAlarmExceptSettingItemDtoViewModel ToQuarelixBasicType(this DeviceAlarmExceptSetting self)
    {
        // Unlike the two install mappings in this direction, this one throws on a null setting
        // instead of returning null. Its return type is not nullable, so callers converting an
        // optional setting must check for null before the call.
        if (self == null)
        {
            throw new ArgumentNullException(nameof(self));
        }

        // FromBaseDml is needed only for the audit block. The three setting fields below,
        // SuyPkMain, DeviceAlarmStatus and Reason, are copied as they are, with no date parsing or
        // renaming.
        var vm = self.FromBaseDml();

        return new DeviceAlarmExceptSettingItemDtoViewModel()
        {
            // ServiceBaseViewModel
            SaveTime = vm.SaveTime,
            SaveUserID = vm.SaveUserID,
            SaveUserSequenceID = vm.SaveUserSequenceID,
            ModifyTime = vm.ModifyTime,
            ModifyUserID = vm.ModifyUserID,
            ModifyUserSequenceID = vm.ModifyUserSequenceID,
            SaveUserInfo = vm.SaveUserInfo,
            ModifyUserInfo = vm.ModifyUserInfo,

            SuyPkMain = self.SuyPkMain,
            DeviceAlarmStatus = self.DeviceAlarmStatus,
            Reason = self.Reason,
        };
    }
}
