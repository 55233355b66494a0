/*
 * Converts between stored records and view models for three kinds of data: automatic AS reception
 * settings for communication anomalies, automatic approval settings, and link records with their
 * history, plus a one-way conversion for re-registration items. Each ToQuarelixBasicType direction
 * reads the audit fields through FromBaseDml into a ServiceBaseViewModel and copies them across.
 * Each ToDtoType direction unpacks the tuple from ToBaseDml into the Register and LastUpdate
 * fields. Date strings are parsed with a fixed format and fall back to DateTime.UnixEpoch. The
 * reverse direction writes an empty string for any date at or before the epoch, so a missing date
 * survives a round trip as empty. Nested objects are converted with null-conditional calls, so a
 * null nested item stays null.
 */
using LanvoRix;
using FensaTia;
using PellaRen;
using System;

namespace NorveVio;

public static partial class DtoExtensions
{
    /// <summary>
    /// Splits one flat record into three item view models, one per failure kind: receive failure,
    /// meter failure, and meter-time anomaly. Each item takes its own group of fields: IsUse*,
    /// *Continue, *AsTypeCode and *ReqContent. The three items are wrapped in a single DTO with the
    /// audit fields and the setting key.
    /// </summary>
    public static CommAnomalyASRegisterAutoSetItemDtoViewModel ToQuarelixBasicType(this AsBoardAutoReceptSetting self)
    {
		// A null record throws here, before any field is read.
		ArgumentNullException.ThrowIfNull(self);
		// A null, empty or whitespace-only key is rejected. Even a whitespace key throws
		// ArgumentNullException, with "AutoReceptSettingKey" as the parameter name.
		if (string.IsNullOrWhiteSpace(self.AutoReceptSettingKey))
		{
			throw new ArgumentNullException(nameof(self.AutoReceptSettingKey));
		}

		// FromBaseDml supplies the save and modify times, user IDs, sequence IDs and user info
		// that all four conversions below copy unchanged.
		ServiceBaseViewModel baseCom = self.FromBaseDml();

		// Title and Description are fixed display text set only in this direction. ToDtoType does
		// not read them back, and it does not read AsTypeByCommonCodeSelected either, so those
		// three values exist only on the view-model side.
		CommAnomalyASRegisterAutoSetItemViewModel commAnomalyASRegisterAutoSetItemOnReceiveFail = new()
		{
			Title = "수신실패",
			Description = "단말기 데이터 수신 이력 없음",
            IsOn = self.IsUseRcvFail,
			ContinuousSensingDays = self.RcvFailContinue,
			AsTypeCodeSelected = self.RcvFailAsTypeCode,
            AsTypeByCommonCodeSelected = self.RcvFailAsTypeCodeInfo?.ToQuarelixBasicType(),
            InputText = self.RcvFailReqContent
		};

		// Built the same way as the receive-failure item, but from the MeterFail* group of fields.
		CommAnomalyASRegisterAutoSetItemViewModel commAnomalyASRegisterAutoSetItemOnMeterFail = new()
		{
			Title = "검침실패",
			Description = "단말기 데이터 수신했으나, 유효 검침값이 없음",
            IsOn = self.IsUseMeterFail,
			ContinuousSensingDays = self.MeterFailContinue,
			AsTypeCodeSelected = self.MeterFailAsTypeCode,
            AsTypeByCommonCodeSelected = self.MeterFailAsTypeCodeInfo?.ToQuarelixBasicType(),
			InputText = self.MeterFailReqContent
		};

		// Built from the MeterFailTimeAnomaly* group of fields.
		CommAnomalyASRegisterAutoSetItemViewModel commAnomalyASRegisterAutoSetItemOnMeterByMeterTimeFail = new()
		{
			Title = "검침실패-검침시간이상",
			Description = "단말기 데이터 수신 이력은 있으나, 검침시간 범위 초과",
            IsOn = self.IsUseMeterFailTimeAnomaly,
			ContinuousSensingDays = self.MeterFailTimeAnomalyContinue,
			AsTypeCodeSelected = self.MeterFailTimeAnomalyAsTypeCode,
            AsTypeByCommonCodeSelected = self.MeterFailTimeAnomalyAsTypeCodeInfo?.ToQuarelixBasicType(),
			InputText = self.MeterFailTimeAnomalyReqContent
		};

		// The three items are attached under fixed property names. ToDtoType reads them back from
		// those same properties, so the pairing of each item with its field group must match in
		// both methods.
		return new CommAnomalyASRegisterAutoSetItemDtoViewModel()
		{
			SaveTime = baseCom.SaveTime,
			SaveUserID = baseCom.SaveUserID,
			SaveUserSequenceID = baseCom.SaveUserSequenceID,
			ModifyTime = baseCom.ModifyTime,
			ModifyUserID = baseCom.ModifyUserID,
			ModifyUserSequenceID = baseCom.ModifyUserSequenceID,
            SaveUserInfo = baseCom.SaveUserInfo,
            ModifyUserInfo = baseCom.ModifyUserInfo,
            AutoReceptSettingKey = self.AutoReceptSettingKey,
			CommAnomalyASRegisterAutoSetItemOnReceiveFail = commAnomalyASRegisterAutoSetItemOnReceiveFail,
			CommAnomalyASRegisterAutoSetItemOnMeterFail = commAnomalyASRegisterAutoSetItemOnMeterFail,
			CommAnomalyASRegisterAutoSetItemOnMeterByMeterTimeFail = commAnomalyASRegisterAutoSetItemOnMeterByMeterTimeFail
        };
    }

    /// <summary>
    /// Flattens the three item view models back into one record, reading IsOn,
    /// ContinuousSensingDays, AsTypeCodeSelected and InputText from each. The items are
    /// dereferenced without null checks, so all three must be set, or a NullReferenceException is
    /// raised while the record is built.
    /// </summary>
    public static AsBoardAutoReceptSetting ToDtoType(this CommAnomalyASRegisterAutoSetItemDtoViewModel self)
    {
        // The tuple carries eight audit values. Item1 to Item7 hold the first seven, and the
        // eighth sits in Rest.Item1, as the tuple types store anything past seven elements in
        // Rest.
        var baseDml = self.ToBaseDml();
        var commAnomalyASRegisterAutoSetItemOnReceiveFail = self.CommAnomalyASRegisterAutoSetItemOnReceiveFail;
		var commAnomalyASRegisterAutoSetItemOnMeterFail = self.CommAnomalyASRegisterAutoSetItemOnMeterFail;
		var commAnomalyASRegisterAutoSetItemOnMeterByMeterTimeFail = self.CommAnomalyASRegisterAutoSetItemOnMeterByMeterTimeFail;

		return new AsBoardAutoReceptSetting()
		{
			RegisterDt = baseDml.Item1,
			RegisterUser = baseDml.Item2,
			RegisterUserSeqId = baseDml.Item3,
			LastUpdateDt = baseDml.Item4,
			LastUpdateUser = baseDml.Item5,
			LastUpdateUserSeqId = baseDml.Item6,
            RegisterUserInfo = baseDml.Item7,
            LastUpdateUserInfo = baseDml.Rest.Item1,
			AutoReceptSettingKey = self.AutoReceptSettingKey,
			IsUseRcvFail = commAnomalyASRegisterAutoSetItemOnReceiveFail.IsOn,
			RcvFailContinue = commAnomalyASRegisterAutoSetItemOnReceiveFail.ContinuousSensingDays,
			RcvFailAsTypeCode = commAnomalyASRegisterAutoSetItemOnReceiveFail.AsTypeCodeSelected,
			RcvFailReqContent = commAnomalyASRegisterAutoSetItemOnReceiveFail.InputText,
			IsUseMeterFail = commAnomalyASRegisterAutoSetItemOnMeterFail.IsOn,
			MeterFailContinue = commAnomalyASRegisterAutoSetItemOnMeterFail.ContinuousSensingDays,
			MeterFailAsTypeCode = commAnomalyASRegisterAutoSetItemOnMeterFail.AsTypeCodeSelected,
			MeterFailReqContent = commAnomalyASRegisterAutoSetItemOnMeterFail.InputText,
			IsUseMeterFailTimeAnomaly = commAnomalyASRegisterAutoSetItemOnMeterByMeterTimeFail.IsOn,
			MeterFailTimeAnomalyContinue = commAnomalyASRegisterAutoSetItemOnMeterByMeterTimeFail.ContinuousSensingDays,
			MeterFailTimeAnomalyAsTypeCode = commAnomalyASRegisterAutoSetItemOnMeterByMeterTimeFail.AsTypeCodeSelected,
			MeterFailTimeAnomalyReqContent = commAnomalyASRegisterAutoSetItemOnMeterByMeterTimeFail.InputText
        };
    }

    // AsBoardAutoApprovalSetting
    // 정산 가능 사업장 자동승인 설정

    public static ASGranAutoSetItemDtoViewModel ToQuarelixBasicType(this AsBoardAutoApprovalSetting self)
    {
		// The approval setting is converted only when present; a null argument throws here.
		ArgumentNullException.ThrowIfNull(self);

		// ContractStartDt is stored as an eight-digit yyyyMMdd string. When the parser yields
		// null, for example for an empty or malformed value, the epoch is used as the "no date"
		// marker.
		DateTime tempContractStartDt = self.ContractStartDt.TryParseExtractWithFormat("yyyyMMdd") ?? DateTime.UnixEpoch;

		ServiceBaseViewModel baseCom = self.FromBaseDml();

		// IsApproved is derived here, true only when ApprovalStatus equals ApprovalStatus.승인. It
		// is not stored; ToDtoType writes back only ApprovalStatus.
		return new ASGranAutoSetItemDtoViewModel()
        {
			SaveTime = baseCom.SaveTime,
			SaveUserID = baseCom.SaveUserID,
			SaveUserSequenceID = baseCom.SaveUserSequenceID,
			ModifyTime = baseCom.ModifyTime,
			ModifyUserID = baseCom.ModifyUserID,
			ModifyUserSequenceID = baseCom.ModifyUserSequenceID,
            SaveUserInfo = baseCom.SaveUserInfo,
            ModifyUserInfo = baseCom.ModifyUserInfo,
            AutoApprovalSettingKey = self.AutoApprovalSettingKey,
            ProjectId = self.ProjectId,
            ProjectName = self.ProjectName,
            AsCompanyId = self.AsCompanyId,
            AsCompanyName = self.AsCompanyName,
            ApprovalStatus = self.ApprovalStatus,
            IsApproved = self.ApprovalStatus == ApprovalStatus.승인,
            ProjectSearchType = self.ProjectSearchType,
            ContractStartDt = tempContractStartDt
        };
    }

    /// <summary>
    /// Reverses the approval conversion. IsApproved is ignored, so a caller that changes approval
    /// must change ApprovalStatus.
    /// </summary>
    public static AsBoardAutoApprovalSetting ToDtoType(this ASGranAutoSetItemDtoViewModel self)
    {
        var baseDml = self.ToBaseDml();

        // The epoch marker, or any earlier date, maps back to an empty string. Any other date
        // keeps only its year, month and day, so a time of day set on the view model is lost.
        string tempContractStartDt = self.ContractStartDt <= DateTime.UnixEpoch ? "" : self.ContractStartDt.ToString("yyyyMMdd");

        return new AsBoardAutoApprovalSetting()
        {
            RegisterDt = baseDml.Item1,
            RegisterUser = baseDml.Item2,
            RegisterUserSeqId = baseDml.Item3,
            LastUpdateDt = baseDml.Item4,
            LastUpdateUser = baseDml.Item5,
            LastUpdateUserSeqId = baseDml.Item6,
            RegisterUserInfo = baseDml.Item7,
            LastUpdateUserInfo = baseDml.Rest.Item1,
            AutoApprovalSettingKey = self.AutoApprovalSettingKey,
			ProjectId = self.ProjectId,
            ProjectName = self.ProjectName,
            AsCompanyId = self.AsCompanyId,
            AsCompanyName = self.AsCompanyName,
            ApprovalStatus = self.ApprovalStatus,
            ProjectSearchType = self.ProjectSearchType,
            ContractStartDt = tempContractStartDt
        };
    }

    // nonOptional
    // SuyonggaLink
    // 수용가 연결 부모
    public static SuyonggaLinkDtoViewModel ToQuarelixBasicType(this SuyonggaLink self)
	{
		// A null link throws here.
		ArgumentNullException.ThrowIfNull(self);

		ServiceBaseViewModel baseCom = self.FromBaseDml();

        // BaseDt is a fourteen-digit yyyyMMddHHmmss string. A failed parse gives the epoch, which
        // ToDtoType turns back into an empty string.
        DateTime tempBaseDt = self.BaseDt.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? DateTime.UnixEpoch;

        // The nested history link goes through the HisSuyonggaLink overload in this class. Each
        // target info is converted only when present.
        return new SuyonggaLinkDtoViewModel()
        {
            SaveTime = baseCom.SaveTime,
            SaveUserID = baseCom.SaveUserID,
            SaveUserSequenceID = baseCom.SaveUserSequenceID,
            ModifyTime = baseCom.ModifyTime,
            ModifyUserID = baseCom.ModifyUserID,
            ModifyUserSequenceID = baseCom.ModifyUserSequenceID,
            SaveUserInfo = baseCom.SaveUserInfo,
            ModifyUserInfo = baseCom.ModifyUserInfo,
            BaseDt = tempBaseDt,
            LinkKey = self.LinkKey,
		    TempSuyPkMain = self.TempSuyPkMain,
		    RealSuyPkMain = self.RealSuyPkMain,
            HisSuyonggaLink = self.HisSuyonggaLink?.ToQuarelixBasicType(),
            TempSuyonggaTotalInfo = self.TempTargetInfo?.ToQuarelixBasicSuyonggaTotalInfoType(),
            RealSuyonggaTotalInfo = self.RealTargetInfo?.ToQuarelixBasicSuyonggaTotalInfoType()
        };
    }

    /// <summary>
    /// Reverses the link conversion. The nested history goes through the history overload below.
    /// The two target infos are not rebuilt from the view-model fields; each is taken from
    /// OriginalTargetInfo on its total-info view model. As a result, a null total-info view model
    /// yields a null target info.
    /// </summary>
    public static SuyonggaLink ToDtoType(this SuyonggaLinkDtoViewModel self)
    {
        var baseDml = self.ToBaseDml();

        // Same epoch-to-empty rule as the other reverse conversions, here keeping seconds
        // precision.
        string tempBaseDt = self.BaseDt <= DateTime.UnixEpoch ? "" : self.BaseDt.ToString("yyyyMMddHHmmss");

        return new SuyonggaLink()
        {
            RegisterDt = baseDml.Item1,
            RegisterUser = baseDml.Item2,
            RegisterUserSeqId = baseDml.Item3,
            LastUpdateDt = baseDml.Item4,
            LastUpdateUser = baseDml.Item5,
            LastUpdateUserSeqId = baseDml.Item6,
            RegisterUserInfo = baseDml.Item7,
            LastUpdateUserInfo = baseDml.Rest.Item1,
            BaseDt = tempBaseDt,
			LinkKey = self.LinkKey,
			TempSuyPkMain = self.TempSuyPkMain,
			RealSuyPkMain = self.RealSuyPkMain,
            HisSuyonggaLink = self.HisSuyonggaLink?.ToDtoType(),
			TempTargetInfo = self.TempSuyonggaTotalInfo?.OriginalTargetInfo,
			RealTargetInfo = self.RealSuyonggaTotalInfo?.OriginalTargetInfo
		};
    }

    // HistoryBySuyonggaLink
    // 수용가 연결 이력
    public static HistoryBySuyonggaLinkDtoViewModel ToQuarelixBasicType(this HisSuyonggaLink self)
    {
        ArgumentNullException.ThrowIfNull(self, nameof(self));

        ServiceBaseViewModel baseCom = self.FromBaseDml();

        // Same fourteen-digit format and epoch fallback as the parent link's BaseDt.
        DateTime tempBaseDt = self.BaseDt.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? DateTime.UnixEpoch;

        // All link and maintenance keys, LinkType and LinkNote are copied straight across. Only
        // BaseDt changes form, and ToDtoType below reverses it.
        return new HistoryBySuyonggaLinkDtoViewModel()
        {
			SaveTime = baseCom.SaveTime,
			SaveUserID = baseCom.SaveUserID,
			SaveUserSequenceID = baseCom.SaveUserSequenceID,
			ModifyTime = baseCom.ModifyTime,
			ModifyUserID = baseCom.ModifyUserID,
			ModifyUserSequenceID = baseCom.ModifyUserSequenceID,
            SaveUserInfo = baseCom.SaveUserInfo,
            ModifyUserInfo = baseCom.ModifyUserInfo,
            BaseDt = tempBaseDt,
            LinkKey = self.LinkKey,
            ParentLinkKey = self.ParentLinkKey,
            TempSuyPkMain = self.TempSuyPkMain,
            RealSuyPkMain = self.RealSuyPkMain,
            TempMaintenanceKey = self.TempMaintenanceKey,
            RealMaintenanceKey = self.RealMaintenanceKey,
            LinkMaintenanceKey = self.LinkMaintenanceKey,
            LinkType = self.LinkType,
            LinkNote = self.LinkNote
        };
    }

    /// <summary>
    /// Mirrors the history conversion above field for field, so a field added to one method needs
    /// adding to the other to survive a round trip.
    /// </summary>
    public static HisSuyonggaLink ToDtoType(this HistoryBySuyonggaLinkDtoViewModel self)
    {
        var baseDml = self.ToBaseDml();

        // An epoch or earlier BaseDt is written back as an empty string.
        string tempBaseDt = self.BaseDt <= DateTime.UnixEpoch ? "" : self.BaseDt.ToString("yyyyMMddHHmmss");

        return new HisSuyonggaLink()
        {
            RegisterDt = baseDml.Item1,
            RegisterUser = baseDml.Item2,
            RegisterUserSeqId = baseDml.Item3,
            LastUpdateDt = baseDml.Item4,
            LastUpdateUser = baseDml.Item5,
            LastUpdateUserSeqId = baseDml.Item6,
            RegisterUserInfo = baseDml.Item7,
            LastUpdateUserInfo = baseDml.Rest.Item1,
            BaseDt = tempBaseDt,
            LinkKey = self.LinkKey,
            ParentLinkKey = self.ParentLinkKey,
            TempSuyPkMain = self.TempSuyPkMain,
            RealSuyPkMain = self.RealSuyPkMain,
            TempMaintenanceKey = self.TempMaintenanceKey,
            RealMaintenanceKey = self.RealMaintenanceKey,
            LinkMaintenanceKey = self.LinkMaintenanceKey,
            LinkType = self.LinkType,
            LinkNote = self.LinkNote
        };
    }

    // reRegistInfoitem
    // optional
    public static ReRegistSiteInfoItemDtoViewModel? ToQuarelixBasicType(this SuyonggaReRegist self)
    {
        // Returns null instead of throwing when SuyPkMain is null, empty or whitespace, so callers
        // must handle a missing item. A null argument is not checked and fails on this property
        // access. Several fields are renamed on the way: ConsCompanyName becomes BuildCompanyName,
        // *MeterSn becomes *MeterSerialNumber, *UpJongCode becomes *BusinessSectorCode and
        // *MeterGuNo becomes *Caliber. CustomerSite is taken from the shared
        // ViewModelMain.Instance, not from the record.
        if (string.IsNullOrWhiteSpace(self.SuyPkMain))
            return null;
            
        // The audit fields come first, as in the other conversions.
        ServiceBaseViewModel baseCom = self.FromBaseDml();

        // 스트링 된 시간 형태를 date 형태로 변환
        DateTime baseDt = self.BaseDt.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? DateTime.Now;
        // Unlike BaseDt, which falls back to the current time, these three dates fall back to the
        // epoch when missing or unparsable.
        DateTime approvalDt = self.ApprovalDt.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? DateTime.UnixEpoch;
        DateTime dataOutDt = self.DataOutDt.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? DateTime.UnixEpoch;
        DateTime applyDt = self.ApplyDt.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? DateTime.UnixEpoch;
        // Both meter expiry values are six-digit yyyyMM strings holding only a year and month. A
        // failed parse gives the epoch.
        DateTime oriMeterExpireDt = self.OriMeterExpireDt.TryParseExtractWithFormat("yyyyMM") ?? DateTime.UnixEpoch;
        DateTime tgtMeterExpireDt = self.TgtMeterExpireDt.TryParseExtractWithFormat("yyyyMM") ?? DateTime.UnixEpoch;

        // The *Full addresses append the detail part to each base address. The raw Addr1, Addr2
        // and AddrDetail are still passed on unchanged.
        string tempOriSuyAddr1 = self.OriSuyAddr1;
        string tempOriSuyAddr2 = self.OriSuyAddr2;
        string tempOriSuyAddrDetail = self.OriSuyAddrDetail;
        // When the detail is null or blank, the Full values equal the raw addresses, including
        // null.
        if (!string.IsNullOrWhiteSpace(tempOriSuyAddrDetail))
        {
            if (!string.IsNullOrWhiteSpace(tempOriSuyAddr1))
            {
                // A non-blank base is joined to the detail with one space. For example, "Main St
                // 5" with detail "Unit 3" gives "Main St 5 Unit 3".
                tempOriSuyAddr1 = tempOriSuyAddr1 + " " + tempOriSuyAddrDetail;
            }
            else
            {
                // A blank base is concatenated without a space. A null base gives the detail
                // alone, but a whitespace base such as "  " keeps its spaces, giving "  Unit 3".
                tempOriSuyAddr1 = tempOriSuyAddr1 + tempOriSuyAddrDetail;
            }
            // Addr2 follows the same rule as Addr1, each checked on its own, so one may get a
            // space and the other not.
            if (!string.IsNullOrWhiteSpace(tempOriSuyAddr2))
            {
                tempOriSuyAddr2 = tempOriSuyAddr2 + " " + tempOriSuyAddrDetail;
            }
            else
            {
                tempOriSuyAddr2 = tempOriSuyAddr2 + tempOriSuyAddrDetail;
            }
        }

        // The target-side addresses use the same joining rules as the original-side ones above.
        string tempTgtSuyAddr1 = self.TgtSuyAddr1;
        string tempTgtSuyAddr2 = self.TgtSuyAddr2;
        string tempTgtSuyAddrDetail = self.TgtSuyAddrDetail;
        // With a blank target detail, TgtSuyAddr1Full and TgtSuyAddr2Full stay equal to the raw
        // target addresses.
        if (!string.IsNullOrWhiteSpace(tempTgtSuyAddrDetail))
        {
            if (!string.IsNullOrWhiteSpace(tempTgtSuyAddr1))
            {
                tempTgtSuyAddr1 = tempTgtSuyAddr1 + " " + tempTgtSuyAddrDetail;
            }
            else
            {
                tempTgtSuyAddr1 = tempTgtSuyAddr1 + tempTgtSuyAddrDetail;
            }

            if (!string.IsNullOrWhiteSpace(tempTgtSuyAddr2))
            {
                tempTgtSuyAddr2 = tempTgtSuyAddr2 + " " + tempTgtSuyAddrDetail;
            }
            else
            {
                tempTgtSuyAddr2 = tempTgtSuyAddr2 + tempTgtSuyAddrDetail;
            }
        }

        // 변환 후
        return new ReRegistSiteInfoItemDtoViewModel()
        {
            SaveTime = baseCom.SaveTime,
            SaveUserID = baseCom.SaveUserID,
            SaveUserSequenceID = baseCom.SaveUserSequenceID,
            ModifyTime = baseCom.ModifyTime,
            ModifyUserID = baseCom.ModifyUserID,
            ModifyUserSequenceID = baseCom.ModifyUserSequenceID,
            SaveUserInfo = baseCom.SaveUserInfo,
            ModifyUserInfo = baseCom.ModifyUserInfo,
            IsChanged = self.IsChanged,
            ChangedDateTime = self.ChangedDateTime,
            BaseDt = baseDt,
            ReRegistKey = self.ReRegistKey,
            ApprovalStatus = self.ApprovalStatus,
            ApprovalDt = approvalDt,
            ApprovalUsrSeqId = self.ApprovalUsrSeqId,
            ApprovalUsrInfo = self.ApprovalUsrInfo?.ToQuarelixBasicType(),
            DataOutDt = dataOutDt,
            DataOutUsrSeqId = self.DataOutUsrSeqId,
            DataOutUsrInfo = self.DataOutUsrInfo?.ToQuarelixBasicType(),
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
            BuildUseCodeInfo = self.BuildUseInfo?.ToQuarelixBasicType(),
            MeterManId = self.MeterManId,
            MeterManInfo = self.MeterManInfo?.ToQuarelixBasicType(),
            MeterUsrSeqId = self.MeterUsrSeqId,
            MeterUserInfo = self.MeterUserInfo?.ToQuarelixBasicType(),
            OriSuyName = self.OriSuyName,
            OriSuyAddrDetail = self.OriSuyAddrDetail,
            OriSuyAddr1 = self.OriSuyAddr1,
            OriSuyAddr2 = self.OriSuyAddr2,
            OriSuyAddr1Full = tempOriSuyAddr1,
            OriSuyAddr2Full = tempOriSuyAddr2,
            OriSuyTelNo = self.OriSuyTelNo,
            OriSuyPhoneNo = self.OriSuyPhoneNo,
            TgtSuyName = self.TgtSuyName,
            TgtSuyAddrDetail = self.TgtSuyAddrDetail,
            TgtSuyAddr1 = self.TgtSuyAddr1,
            TgtSuyAddr2 = self.TgtSuyAddr2,
            TgtSuyAddr1Full = tempTgtSuyAddr1,
            TgtSuyAddr2Full = tempTgtSuyAddr2,
            TgtSuyTelNo = self.TgtSuyTelNo,
            TgtSuyPhoneNo = self.TgtSuyPhoneNo,
            ProjectCompanyMapId = self.ProjectCompanyMapId,
            BuildCompanyName = self.ConsCompanyName,
            OriMeterSerialNumber = self.OriMeterSn,
            OriBusinessSectorCode = self.OriUpJongCode,
            OriBusinessSectorCodeInfo = self.OriUpJongInfo?.ToQuarelixBasicType(),
            OriModelId = self.OriModelId,
            OriModelInfo = self.OriModelInfo?.ToQuarelixBasicType(),
            OriMeterType = self.OriMeterType,
            OriCaliber = self.OriMeterGuNo,
            OriMeterGuDefine = self.OriMeterGuDefine?.ToQuarelixBasicType(),
            OriMeterExpireDate = oriMeterExpireDt,
            OriDefectExpirationDateTime = self.OriDefectExpirationDateTime,
            OriInstallMeterValue = self.OriInstallMeterValue,
            OriMeterAddr1 = self.OriMeterAddr1,
            OriMeterAddr2 = self.OriMeterAddr2,
            OriGisX = self.OriGisX,
            OriGisY = self.OriGisY,
            TgtMeterSerialNumber = self.TgtMeterSn,
            TgtBusinessSectorCode = self.TgtUpJongCode,
            TgtBusinessSectorCodeInfo = self.TgtUpJongInfo?.ToQuarelixBasicType(),
            TgtModelId = self.TgtModelId,
            TgtModelInfo = self.TgtModelInfo?.ToQuarelixBasicType(),
            TgtMeterType = self.TgtMeterType,
            TgtCaliber = self.TgtMeterGuNo,
            TgtMeterGuDefine = self.TgtMeterGuDefine?.ToQuarelixBasicType(),
            TgtMeterExpireDate = tgtMeterExpireDt,
            TgtDefectExpirationDateTime = self.TgtDefectExpirationDateTime,
            TgtInstallMeterValue = self.TgtInstallMeterValue,
            TgtMeterAddr1 = self.TgtMeterAddr1,
            TgtMeterAddr2 = self.TgtMeterAddr2,
            TgtGisX = self.TgtGisX,
            TgtGisY = self.TgtGisY,
            CustomerSite = ViewModelMain.Instance.CustomerSite
        };
    }
}
