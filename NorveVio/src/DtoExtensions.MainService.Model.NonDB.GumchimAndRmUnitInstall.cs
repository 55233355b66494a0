/*
 * Converts PellaRen data objects into the LanvoRix view models used by the main service, and
 * converts some of those view models back, through overloads of the same extension method names.
 * ToQuarelixBasicType goes toward the view model and ToDtoType goes back; C# picks the overload
 * from the static type of the argument. The remote-unit install overloads nest: an install record
 * holds a search-error aggregate and a test-result detail, and the aggregate holds three issue
 * objects. Each layer calls the next with null-conditional access, so a missing child becomes a
 * null property rather than an exception. Gauge reading, daily, hourly and abnormal records go one
 * way only, except on-site readings, which also go back through string-formatted dates and numeric
 * fallbacks.
 */
using LanvoRix;
using PellaRen;
namespace NorveVio;

#region MainService.Model.NonDB

public static partial class DtoExtensions
{
    /// <summary>
    /// Throws ArgumentNullException on a null source, so it never returns null despite the nullable
    /// return type. The nested charge data is converted by whichever ToQuarelixBasicType overload
    /// matches the type of MonthChargeGumchimSend. It is called as a plain static call, so a null
    /// value there is handed to that overload rather than skipped.
    /// </summary>
    public static MonthlyChargeLinkHistoryItemDtoViewModel? ToQuarelixBasicType(this PellaRen.TaxGumchimSend? self)
    {
        ArgumentNullException.ThrowIfNull(self, nameof(TaxGumchimSend));

        return new MonthlyChargeLinkHistoryItemDtoViewModel
        {
            BaseDateTime = self.BaseDateTime,
            AbnormalStatus = self.AbnormalStatus,
            MonthChargeGumchimSend = ToQuarelixBasicType(self.MonthChargeGumchimSend),
        };
    }

    /// <summary>
    /// Builds the common subscriber summary first, then overlays the alert fields from the abnormal
    /// record onto that same object. A null source throws. If the summary builder returns null, the
    /// method logs that and returns null without copying any alert data, so callers must handle a
    /// null result.
    /// </summary>
    public static SuyonggaTotalInfoDtoViewModel? ToQuarelixBasicType(this PellaRen.AbnormalGumchimData? self)
    {
        ArgumentNullException.ThrowIfNull(self, nameof(AbnormalGumchimData));

        var suyonggaTotalInfoDtoVM = (self ?? throw new InvalidCastException(nameof(AbnormalGumchimData))).ToQuarelixBasicSuyonggaTotalInfoType();
        if (suyonggaTotalInfoDtoVM is null)
        {
            LanvoRix.LogUtil.AddLog("suyonggaTotalInfoDtoVM is NULL");
        }
        else
        {
            // Each AlertAbnormalAlarmStatus* property takes the matching field of the abnormal
            // record. The three lists are assigned by reference, not copied element by element.
            suyonggaTotalInfoDtoVM.AlertAbnormalAlarmStatusDateTime = self.BaseDateTime;
            suyonggaTotalInfoDtoVM.AlertAbnormalAlarmStatusAlarmType = self.AlarmType;
            suyonggaTotalInfoDtoVM.AlertAbnormalAlarmStatusType = self.AlarmStatus;
            suyonggaTotalInfoDtoVM.AlertAbnormalAlarmStatusSettingTypeDetail = self.SettingType;
            suyonggaTotalInfoDtoVM.AlertAbnormalAlarmStatusDetectionThreshold = self.DetectionThreshold;
            suyonggaTotalInfoDtoVM.AlertAbnormalAlarmStatusDetectionMessage = self.DetectionMessage;
            suyonggaTotalInfoDtoVM.AlertAbnormalAlarmStatusActionMessage = self.ActionMessage;

            suyonggaTotalInfoDtoVM.AlertAbnormalAlarmStatusByDeviceAlarmStatusList = self.DeviceAlarmStatusList;
            suyonggaTotalInfoDtoVM.AlertAbnormalAlarmStatusByAbnormalUsedTypeList = self.AbnormalUsedTypeList;
            suyonggaTotalInfoDtoVM.AlertAbnormalAlarmStatusByCommStatusTypeList = self.CommStatusTypeList;
        }
        return suyonggaTotalInfoDtoVM;
    }

    /// <summary>
    /// Produces a metering result item from a per-subscriber daily record, then adds the device
    /// alarm list, communication status list and management type. The hourly overload below also
    /// copies the abnormal-usage list; this one does not.
    /// </summary>
    public static MeteringResultItemDtoViewModel ToQuarelixBasicType(this PellaRen.DailyGumchimDataPerSuyongga? self)
    {
        ArgumentNullException.ThrowIfNull(self, nameof(DailyGumchimDataPerSuyongga));

        // The cast gives the argument the static type DailyData, so overload resolution binds to
        // the DailyData conversion for the shared metering fields instead of to this method. The
        // vm is then treated as non-null, matching the non-nullable return type.
        var vm = ((PellaRen.DailyData)(self ?? throw new InvalidCastException(nameof(DailyGumchimDataPerSuyongga)))).ToQuarelixBasicType();
        {
            vm.DeviceAlarmList = self.DeviceAlarmStatusList;
            vm.CommStatusList = self.CommStatusTypeList;
            vm.ManagementHistoryType = self.MngType;
        }
        return vm;
    }

    /// <summary>
    /// Same pattern as the daily overload, with the HourlyData conversion supplying the base
    /// fields. It also copies AbnormalUsedTypeList into AbnormalUsageList.
    /// </summary>
    public static MeteringResultItemDtoViewModel ToQuarelixBasicType(this PellaRen.HourlyGumchimDataPerSuyongga? self)
    {
        ArgumentNullException.ThrowIfNull(self, nameof(HourlyGumchimDataPerSuyongga));

        var vm = ((PellaRen.HourlyData)(self ?? throw new InvalidCastException(nameof(HourlyGumchimDataPerSuyongga)))).ToQuarelixBasicType();
        {
            vm.DeviceAlarmList = self.DeviceAlarmStatusList;
            vm.AbnormalUsageList = self.AbnormalUsedTypeList;
            vm.CommStatusList = self.CommStatusTypeList;
            vm.ManagementHistoryType = self.MngType;
        }
        return vm;
    }

    #region [ Meter Replacement ]
    /// <summary>
    /// Maps an install record to its view model field by field, and returns null for a null source.
    /// Several names change on the way: RmUnitKey becomes RemoteUnitKey, the two mismatch Yn flags
    /// take an Env prefix, TestResultMeterValue becomes MeteringValue, InputMeterValue becomes
    /// MeteringValueByManual, and MngNoteIndex/MngNote become AbnormalItemSelect/AbnormalContent.
    /// ToDtoType below reverses exactly this mapping, so a field added here must be added there
    /// too, or it is lost on a round trip.
    /// </summary>
    public static RemoteUnitInstallResultInfoDtoViewModel? ToQuarelixBasicType(this PellaRen.RmUnitInstallInfo? self)
    {
        if (self is null)
        {
            return null;
        }
        RemoteUnitInstallResultInfoDtoViewModel remoteUnitInstallResultInfoDtoVM = new()
        {
            RemoteUnitKey = self.RmUnitKey,
            BeforeRemoteUnitKey = self.BeforeRmUnitKey,
            EnvDisplayTypeMismatchYn = self.DisplayTypeMismatchYn,
            EnvMeterSerialNoMismatchYn = self.MeterSerialNoMismatchYn,
            WorkDisplayType = self.WorkDisplayType,
            WorkOrder = self.WorkOrder,
            InstallDisplayType = self.InstallDisplayType,
            DisplayTypeMisMatch = self.DisplayTypeMisMatch,
            RcvTotalData = self.RcvTotalData,
            ReceiveDate = self.RcvDt,
            MeteringDate = self.MeterDt,
            TestDate = self.TestDt,
            MeteringValue = self.TestResultMeterValue,
            MeteringValueByManual = self.InputMeterValue,
            SuyMeterSerialNo = self.SuyMeterSerialNo,
            TestMeterSerialNo = self.TestMeterSerialNo,
            MeterSerialNoMisMatch = self.MeterSerialNoMisMatch,
            OriSuyAddr1 = self.OriSuyAddr1,
            OriSuyAddr2 = self.OriSuyAddr2,
            OriGisX = self.OriGisX,
            OriGisY = self.OriGisY,
            LastSuyAddr1 = self.LastSuyAddr1,
            LastSuyAddr2 = self.LastSuyAddr2,
            LastGisX = self.LastGisX,
            LastGisY = self.LastGisY,
            AbnormalItemSelect = self.MngNoteIndex,
            AbnormalContent = self.MngNote,
            RmUnitInstallSearchErrorDetails = self.RmUnitInstallSearchErrorDetails?.ToQuarelixBasicType(),
            RmUnitTestResultDetail = self.RmUnitTestResultDetail?.ToQuarelixBasicType()
        };

        return remoteUnitInstallResultInfoDtoVM;
    }

    /// <summary>
    /// Reverse of the install mapping above. Unlike the forward direction, a null argument throws
    /// instead of giving null. The nested error details and test result are converted only when
    /// present and otherwise stay null.
    /// </summary>
    public static PellaRen.RmUnitInstallInfo ToDtoType(this RemoteUnitInstallResultInfoDtoViewModel self)
    {
        ArgumentNullException.ThrowIfNull(self);

        _ = self.ToBaseDml();

        PellaRen.RmUnitInstallInfo rmUnitInstallInfoDtoVM = new()
        {
            RmUnitKey = self.RemoteUnitKey,
            BeforeRmUnitKey = self.BeforeRemoteUnitKey,
            DisplayTypeMismatchYn = self.EnvDisplayTypeMismatchYn,
            MeterSerialNoMismatchYn = self.EnvMeterSerialNoMismatchYn,
            WorkDisplayType = self.WorkDisplayType,
            WorkOrder = self.WorkOrder,
            InstallDisplayType = self.InstallDisplayType,
            DisplayTypeMisMatch = self.DisplayTypeMisMatch,
            RcvTotalData = self.RcvTotalData,
            RcvDt = self.ReceiveDate,
            MeterDt = self.MeteringDate,
            TestDt = self.TestDate,
            TestResultMeterValue = self.MeteringValue,
            InputMeterValue = self.MeteringValueByManual,
            SuyMeterSerialNo = self.SuyMeterSerialNo,
            TestMeterSerialNo = self.TestMeterSerialNo,
            MeterSerialNoMisMatch = self.MeterSerialNoMisMatch,
            OriSuyAddr1 = self.OriSuyAddr1,
            OriSuyAddr2 = self.OriSuyAddr2,
            OriGisX = self.OriGisX,
            OriGisY = self.OriGisY,
            LastSuyAddr1 = self.LastSuyAddr1,
            LastSuyAddr2 = self.LastSuyAddr2,
            LastGisX = self.LastGisX,
            LastGisY = self.LastGisY,
            MngNoteIndex = self.AbnormalItemSelect,
            MngNote = self.AbnormalContent,
            RmUnitInstallSearchErrorDetails = self.RmUnitInstallSearchErrorDetails?.ToDtoType(),
            RmUnitTestResultDetail = self.RmUnitTestResultDetail?.ToDtoType(),
        };

        return rmUnitInstallInfoDtoVM;
    }

    /// <summary>
    /// Converts the three optional issue categories one by one. A null category stays null, so the
    /// view model tells "no data" apart from an issue whose HasIssue is false.
    /// </summary>
    public static RemoteUnitInstallSearchErrorDetailInfoDtoViewModel? ToQuarelixBasicType(this PellaRen.RmUnitInstallSearchErrorDetails? self)
    {
        if (self is null)
        {
            return null;
        }

        RemoteUnitInstallSearchErrorDetailInfoDtoViewModel remoteUnitInstallSearchErrorDetailInfoDtoVM = new();
        {
            remoteUnitInstallSearchErrorDetailInfoDtoVM.UnregisteredRmUnitIssue = self.UnregisteredRmUnitIssue?.ToQuarelixBasicType();
            remoteUnitInstallSearchErrorDetailInfoDtoVM.InstalledRmUnitIssue = self.InstalledRmUnitIssue?.ToQuarelixBasicType();
            remoteUnitInstallSearchErrorDetailInfoDtoVM.OtherErrorIssue = self.OtherErrorIssue?.ToQuarelixBasicType();
        }

        return remoteUnitInstallSearchErrorDetailInfoDtoVM;
    }

    /// <summary>
    /// Extension methods can be called on a null reference, so a null view model returns null here
    /// instead of throwing, even though the parameter is declared non-nullable.
    /// </summary>
    public static PellaRen.RmUnitInstallSearchErrorDetails? ToDtoType(this RemoteUnitInstallSearchErrorDetailInfoDtoViewModel self)
    {
        if (self is null)
        {
            return null;
        }

        PellaRen.RmUnitInstallSearchErrorDetails rmUnitInstallSearchErrorDetailsDtoV = new()
        {
            UnregisteredRmUnitIssue = self.UnregisteredRmUnitIssue?.ToDtoType(),
            InstalledRmUnitIssue = self.InstalledRmUnitIssue?.ToDtoType(),
            OtherErrorIssue = self.OtherErrorIssue?.ToDtoType(),
        };

        return rmUnitInstallSearchErrorDetailsDtoV;

    }

    /// <summary>
    /// Unregistered-unit issue carries only the HasIssue flag in both directions.
    /// </summary>
    public static UnregisteredRemoteUnitIssueInfoDtoViewModel? ToQuarelixBasicType(this PellaRen.UnregisteredRmUnitIssue self)
    {
        if (self is null)
        {
            return null;
        }

        UnregisteredRemoteUnitIssueInfoDtoViewModel unregisteredRemoteUnitIssueInfoDtoVM = new()
        {
            HasIssue = self.HasIssue
        };

        return unregisteredRemoteUnitIssueInfoDtoVM;
    }

    /// <summary>
    /// Mirror of the forward mapping. A null input returns null.
    /// </summary>
    public static PellaRen.UnregisteredRmUnitIssue? ToDtoType(this UnregisteredRemoteUnitIssueInfoDtoViewModel self)
    {
        if (self is null)
        {
            return null;
        }
        PellaRen.UnregisteredRmUnitIssue unregisteredRemoteUnitIssueInfoDtoVM = new()
        {
            HasIssue = self.HasIssue
        };

        return unregisteredRemoteUnitIssueInfoDtoVM;
    }

    /// <summary>
    /// Besides HasIssue, carries details of the subscriber where the unit is already installed,
    /// converted through the InstalledSuyonggaInfo overload below.
    /// </summary>
    public static InstalledRemoteUnitIssueInfoDtoViewModel? ToQuarelixBasicType(this PellaRen.InstalledRmUnitIssue self)
    {
        if (self is null)
        {
            return null;
        }
        InstalledRemoteUnitIssueInfoDtoViewModel installedRemoteUnitIssueInfoDtoVM = new()
        {
            HasIssue = self.HasIssue,
            InstalledSuyonggaInfo = self.InstalledSuyonggaInfo?.ToQuarelixBasicType()
        };

        return installedRemoteUnitIssueInfoDtoVM;
    }

    /// <summary>
    /// Mirror of the forward mapping; the nested installed-subscriber details are converted only
    /// when present.
    /// </summary>
    public static PellaRen.InstalledRmUnitIssue? ToDtoType(this InstalledRemoteUnitIssueInfoDtoViewModel self)
    {
        if (self is null)
        {
            return null;
        }
        PellaRen.InstalledRmUnitIssue installedRemoteUnitIssueInfoDtoVM = new()
        {
            HasIssue = self.HasIssue,
            InstalledSuyonggaInfo = self.InstalledSuyonggaInfo?.ToDtoType()
        };

        return installedRemoteUnitIssueInfoDtoVM;
    }

    /// <summary>
    /// Subscriber info and worker info are each converted by their own overloads. The install time
    /// is copied as is.
    /// </summary>
    public static InstalledSuyonggaInfoDtoViewModel? ToQuarelixBasicType(this PellaRen.InstalledSuyonggaInfo self)
    {
        if (self is null)
        {
            return null;
        }
        InstalledSuyonggaInfoDtoViewModel installedSuyonggaInfoDtoViewModel = new()
        {
            SuyonggaInfo = self.SuyonggaInfo?.ToQuarelixBasicType(),
            RmUnitInstallDateTime = self.RmUnitInstallDateTime,
            RmUnitWorkerInfo = self.RmUnitWorkerInfo?.ToQuarelixBasicType(),
        };

        return installedSuyonggaInfoDtoViewModel;
    }

    /// <summary>
    /// The worker goes back through ToUserBasicDataDtoType instead of a plain ToDtoType, so the
    /// PellaRen side receives the basic-user form of that view model.
    /// </summary>
    public static PellaRen.InstalledSuyonggaInfo? ToDtoType(this InstalledSuyonggaInfoDtoViewModel self)
    {
        if (self is null)
        {
            return null;
        }
        PellaRen.InstalledSuyonggaInfo installedSuyonggaInfoDtoVM = new()
        {
            SuyonggaInfo = self.SuyonggaInfo?.ToDtoType(),
            RmUnitInstallDateTime = self.RmUnitInstallDateTime,
            RmUnitWorkerInfo = self.RmUnitWorkerInfo?.ToUserBasicDataDtoType(),
        };

        return installedSuyonggaInfoDtoVM;
    }

    /// <summary>
    /// Copies the flag and both message strings unchanged. A null source gives null.
    /// </summary>
    public static OtherErrorIssueInfoDtoViewModel? ToQuarelixBasicType(this PellaRen.OtherErrorIssue self)
    {
        if (self is null)
        {
            return null;
        }

        OtherErrorIssueInfoDtoViewModel otherErrorIssueInfo = new()
        {
            HasIssue = self.HasIssue,
            SummaryMessage = self.SummaryMessage,
            DetailedMessage = self.DetailedMessage
        };

        return otherErrorIssueInfo;
    }

    /// <summary>
    /// Mirror of the forward mapping for the catch-all error issue.
    /// </summary>
    public static PellaRen.OtherErrorIssue? ToDtoType(this OtherErrorIssueInfoDtoViewModel self)
    {
        if (self is null)
        {
            return null;
        }

        PellaRen.OtherErrorIssue otherErrorIssue = new()
        {
            HasIssue = self.HasIssue,
            SummaryMessage = self.SummaryMessage,
            DetailedMessage = self.DetailedMessage
        };

        return otherErrorIssue;
    }

    /// <summary>
    /// Test outcome plus its summary and detailed messages, copied unchanged.
    /// </summary>
    public static RemoteUnitTestResultDetailInfoDtoViewModel? ToQuarelixBasicType(this PellaRen.RmUnitTestResultDetail self)
    {
        if (self is null)
        {
            return null;
        }

        RemoteUnitTestResultDetailInfoDtoViewModel remoteUnitTestResultDetailInfo = new()
        {
            RmUnitTestResult = self.RmUnitTestResult,
            SummaryMessage = self.SummaryMessage,
            DetailedMessage = self.DetailedMessage,
        };

        return remoteUnitTestResultDetailInfo;
    }

    /// <summary>
    /// Mirror of the forward mapping; a null view model returns null.
    /// </summary>
    public static PellaRen.RmUnitTestResultDetail? ToDtoType(this RemoteUnitTestResultDetailInfoDtoViewModel self)
    {
        if (self is null)
        {
            return null;
        }

        PellaRen.RmUnitTestResultDetail remoteUnitTestResultDetail = new()
        {
            RmUnitTestResult = self.RmUnitTestResult,
            SummaryMessage = self.SummaryMessage,
            DetailedMessage = self.DetailedMessage,
        };

        return remoteUnitTestResultDetail;
    }
    #endregion

    /// <summary>
    /// Turns an on-site reading into a metering result item. Audit fields come from FromBaseDml,
    /// and the three date strings are parsed with fixed formats. Any string that fails to parse
    /// becomes DateTime.UnixEpoch rather than null or an exception. The return type is
    /// non-nullable, and a null source throws.
    /// </summary>
    public static MeteringResultItemDtoViewModel ToQuarelixBasicType(this PellaRen.OnsiteGumchim? self)
    {
        ArgumentNullException.ThrowIfNull(self, nameof(DailyGumchimDataPerSuyongga));

        var _baseDml = self.FromBaseDml();

        var notificationMonth = (self ?? throw new InvalidCastException(nameof(OnsiteGumchim))).NotificationMonth.TryParseExtractWithFormat("yyyyMM") ?? DateTime.UnixEpoch;
        var meteringDateTime = (self ?? throw new InvalidCastException(nameof(OnsiteGumchim))).GumchimDt.TryParseExtractWithFormat("yyyyMMdd") ?? DateTime.UnixEpoch;

        // RegisterDt carries a time of day, so it uses the full yyyyMMddHHmmss pattern. The same
        // parsed value also fills EvidenceRegisterDateTime below.
        var registerDateTime = self.RegisterDt.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? DateTime.UnixEpoch;

        // The photo view model gets CustomKey set to the reading's OnsiteGumchimKey, so the file
        // info carries the key of the record it belongs to. With no photo,
        // EvidenceRegisterPhotoFileInfo stays null.
        FensaTia.FileInfoViewModel? onsiteGumchimImg = null;
        if (self.OnsiteGumchimImg is not null)
        {
            onsiteGumchimImg = self.OnsiteGumchimImg?.ToQuarelixBasicType();
            if (onsiteGumchimImg is not null)
            {
                onsiteGumchimImg.CustomKey = self.OnsiteGumchimImg?.OnsiteGumchimKey;
            }
        }

        // DataType is fixed to NONE for on-site readings, whatever the source record holds.
        var dt = new MeteringResultItemDtoViewModel
        {
            SaveTime = _baseDml.SaveTime,
            SaveUserID = _baseDml.SaveUserID,
            SaveUserSequenceID = _baseDml.SaveUserSequenceID,
            SaveUserInfo = _baseDml.SaveUserInfo,

            ModifyTime = _baseDml.ModifyTime,
            ModifyUserID = _baseDml.ModifyUserID,
            ModifyUserSequenceID = _baseDml.ModifyUserSequenceID,
            ModifyUserInfo = _baseDml.ModifyUserInfo,

            DataType = LanvoRix.MeteringResultDataType.NONE,

            OnsiteGumchimId = self.OnsiteGumchimId,
            OnsiteGumchimKey = self.OnsiteGumchimKey,
            SuyPkMain = self.SuyPkMain,
            GumchimCd = self.GumchimCd,
            GumchimCodeInfo = self.GumchimCodeInfo?.ToQuarelixBasicType(),

            NotificationMonth = notificationMonth,
            MeteringDateTime = meteringDateTime,
            RegisterDateTime = registerDateTime,
            RegisterType = self.GumchimRegistType,

            Register = self.RegisterUserInfo?.ToQuarelixBasicType(),
            MeteringValue = self.MeterValue,
            MeteringUsage = self.UsagedValue,
            PreMeteringValue = self.BeforeMeterValue,
            PreMeteringUsage = self.BeforeUsagedValue,
            MetermanId = self.MetermanId,
            MetermanCode = self.MetermanCode,

            MeterManInfo = self.MeterManInfo?.ToQuarelixBasicType(),

            ReasonOfManualMetering = self.Note,
            IsCharged = self.IsTaxApply,
            IsDeleted = self.IsDeleted,

            EvidenceRegisterDateTime = registerDateTime,
            EvidenceRegisterPhotoFileInfo = onsiteGumchimImg
        };
        return dt;
    }

    /// <summary>
    /// Converts a metering result back into an on-site reading. TargetSuyongga must be non-null or
    /// ArgumentNullException is thrown, even though this method copies nothing from it.
    /// </summary>
    public static PellaRen.OnsiteGumchim ToDtoType(this MeteringResultItemDtoViewModel self)
    {
        ArgumentNullException.ThrowIfNull(self);
        ArgumentNullException.ThrowIfNull(self.TargetSuyongga, nameof(self.TargetSuyongga));

        // ToBaseDml returns a tuple. Item2 to Item6 fill the register and last-update audit
        // fields. RegisterDt comes from RegisterDateTime instead of from the tuple.
        var _baseDml = self.ToBaseDml();

        // Dates at or before the Unix epoch are written as empty strings, so the epoch that the
        // forward parse uses for a bad string goes back as "". MeteringDateTime is nullable: for
        // null, the comparison is false and ?.ToString gives null, so GumchimDt becomes null
        // rather than "".
        string notificationMonth = self.NotificationMonth <= DateTime.UnixEpoch ? "" : self.NotificationMonth.ToString("yyyyMM");
        string? meteringDateTime = self.MeteringDateTime <= DateTime.UnixEpoch ? "" : self.MeteringDateTime?.ToString("yyyyMMdd");
        string registerDateTime = self.RegisterDateTime <= DateTime.UnixEpoch ? "" : self.RegisterDateTime.ToString("yyyyMMddHHmmss");

        var meterManInfo = self.MeterManInfo?.ToDtoType();

        // An OnsiteGumchimKey already on the converted image is kept. The reading's own key is
        // filled in only when the image key is null, empty or whitespace.
        PellaRen.OnsiteGumchimImg? onsiteGumchimImg = null;
        if (self.EvidenceRegisterPhotoFileInfo is not null)
        {
            onsiteGumchimImg = self.EvidenceRegisterPhotoFileInfo.ToDtoOnsiteGumchimImgFileType();
            if (onsiteGumchimImg is not null && string.IsNullOrWhiteSpace(onsiteGumchimImg.OnsiteGumchimKey))
            {
                onsiteGumchimImg.OnsiteGumchimKey = self.OnsiteGumchimKey;
            }
        }

        // Missing numbers take fallback values. A null MeteringValue is written as MeterValue -1,
        // and a null MeteringUsage as UsagedValue -1. A null MetermanCode becomes "". The
        // previous-reading values pass through unchanged.
        var dt = new PellaRen.OnsiteGumchim()
        {
            RegisterDt = registerDateTime,
            RegisterUser = _baseDml.Item2,
            RegisterUserSeqId = _baseDml.Item3,
            LastUpdateDt = _baseDml.Item4,
            LastUpdateUser = _baseDml.Item5,
            LastUpdateUserSeqId = _baseDml.Item6,

            OnsiteGumchimId = self.OnsiteGumchimId,
            OnsiteGumchimKey = self.OnsiteGumchimKey,
            SuyPkMain = self.SuyPkMain,
            GumchimCd = self.GumchimCd,
            GumchimCodeInfo = self.GumchimCodeInfo?.ToDtoType(),

            GumchimRegistType = self.RegisterType,
            NotificationMonth = notificationMonth,
            GumchimDt = meteringDateTime,
            MeterValue = self.MeteringValue ?? -1,
            UsagedValue = self.MeteringUsage ?? -1,
            BeforeMeterValue = self.PreMeteringValue,
            BeforeUsagedValue = self.PreMeteringUsage,
            MetermanId = self.MetermanId,
            MetermanCode = self.MetermanCode ?? "",

            MeterManInfo = meterManInfo,

            Note = self.ReasonOfManualMetering,
            IsTaxApply = self.IsCharged,
            IsDeleted = self.IsDeleted,

            OnsiteGumchimImg = onsiteGumchimImg
        };
        return dt;
    }
    #endregion
}
