/*
 * Turns spreadsheet-style DataRow records into upload view models, and converts contract-expiry
 * and project-progress responses to view models and back. Each row converter first rejects a row
 * whose table has no columns, then reads cells by fixed position with "as string", so a cell
 * holding a number, date or DBNull reads as null rather than throwing. The meter-unit converter
 * picks its column layout from the ServerCode, and the converters return null for rows they reject
 * so callers can skip them. The response mappers sort their lists so that the largest counts or
 * charges come first.
 */
using System.Data;
using System.Globalization;

using LanvoRix;

using PellaRen;

namespace NorveVio;

public static partial class DtoExtensions
{
  /// <summary>
  /// Reads one meter-unit change row whose column layout depends on the server: eight cells (old
  /// and new code, management number, thing number and SuJung number), four cells (codes and
  /// management numbers only) or two cells (management numbers only). A row with any blank required
  /// cell returns null. Fields that a layout does not read stay null in the result.
  /// </summary>
  public static MeterUnitChangeUploadRowDtoViewModel? ToQuarelixBasicMeterUnitExcelUploadType(this DataRow self, ServerCode server)
  {
    MeterUnitChangeUploadRowDtoViewModel dto = new MeterUnitChangeUploadRowDtoViewModel();

    string? oldSiGunGuCode = null;
    string? oldSuyMngNo = null;
    string? oldThingNo = null;
    string? oldSuJungNo = null;
    string? newSiGunGuCode = null;
    string? newSuyMngNo = null;
    string? newThingNo = null;
    string? newSuJungNo = null;

    // A row detached from any table has a null Table, which also counts as zero columns here.
    var Columns = self.Table?.Columns;

    int ColumnsCount = 0;
    if(Columns != null)
    {
      ColumnsCount = Columns.Count;
    }

    if(ColumnsCount <= 0)
    {
      LogUtil.AddLog("유효한 컬럼이 없습니다", LogType.ERROR, LogSrcType.PC);

      return null;
    }

    // The row must have at least as many columns as the chosen branch reads, or the DataRow
    // indexer throws. This check only rejects tables with zero columns.
    switch (server)
    {
      // This eight-column layout is read and validated exactly as in the default branch.
      case ServerCode.인천:
      case ServerCode.인천_외부:
        oldSiGunGuCode = self[0] as string;
        oldSuyMngNo = self[1] as string;
        oldThingNo = self[2] as string;

        // These debug logs only record which cell was empty. The combined check below still
        // rejects the row.
        if(string.IsNullOrWhiteSpace(oldThingNo))
        {
          LogUtil.AddLog("oldThingNo is NULL", LogType.DEBUG, LogSrcType.PC);
        }

        oldSuJungNo = self[3] as string;

        if (string.IsNullOrWhiteSpace(oldSuJungNo))
        {
          LogUtil.AddLog("oldSuJungNo is NULL", LogType.DEBUG, LogSrcType.PC);
        }

        newSiGunGuCode = self[4] as string;
        newSuyMngNo = self[5] as string;
        newThingNo = self[6] as string;

        if(string.IsNullOrWhiteSpace(newThingNo))
        {
          LogUtil.AddLog("newThingNo is NULL", LogType.DEBUG, LogSrcType.PC);
        }

        newSuJungNo = self[7] as string;

        if (string.IsNullOrWhiteSpace(newSuJungNo))
        {
          LogUtil.AddLog("newSuJungNo is NULL", LogType.DEBUG, LogSrcType.PC);
        }

        // All eight cells are required. One blank or whitespace-only cell drops the whole row, and
        // no error is logged.
        if(string.IsNullOrWhiteSpace(oldSiGunGuCode) || string.IsNullOrWhiteSpace(oldSuyMngNo) || string.IsNullOrWhiteSpace(oldThingNo) ||
          string.IsNullOrWhiteSpace(oldSuJungNo) ||
          string.IsNullOrWhiteSpace(newSiGunGuCode) || string.IsNullOrWhiteSpace(newSuyMngNo) || string.IsNullOrWhiteSpace(newThingNo) ||
          string.IsNullOrWhiteSpace(newSuJungNo))
        {
          return null;
        }

        // Codes and management numbers are trimmed and lose their hyphens, so " 12-345 " becomes
        // "12345". Thing and SuJung numbers are only trimmed and keep any hyphens.
        oldSiGunGuCode = oldSiGunGuCode.Trim().Replace("-", "");
        oldSuyMngNo = oldSuyMngNo.Trim().Replace("-", "");
        oldThingNo = oldThingNo.Trim();
        oldSuJungNo = oldSuJungNo.Trim();
        newSiGunGuCode = newSiGunGuCode.Trim().Replace("-", "");
        newSuyMngNo = newSuyMngNo.Trim().Replace("-", "");
        newThingNo = newThingNo.Trim();
        newSuJungNo = newSuJungNo.Trim();

        break;
      // Only the old and new management numbers are read, from the first two columns. The other
      // six fields stay null.
      case ServerCode.부천:
      case ServerCode.부천_외부:
      case ServerCode.시흥:
      case ServerCode.시흥_외부:
      case ServerCode.구리:
      case ServerCode.구리_외부:
      case ServerCode.부천_운영:
      case ServerCode.구리_DMZ:
        oldSuyMngNo = self[0] as string;
        newSuyMngNo = self[1] as string;

        if(string.IsNullOrWhiteSpace(oldSuyMngNo) || string.IsNullOrWhiteSpace(newSuyMngNo))
        {
          return null;
        }

        oldSuyMngNo = oldSuyMngNo.Trim().Replace("-", "");
        newSuyMngNo = newSuyMngNo.Trim().Replace("-", "");

        break;

      // This layout reads four columns: old code, old management number, new code and new
      // management number. The thing and SuJung numbers stay null.
      case ServerCode.고양:
      case ServerCode.고양_외부:
      case ServerCode.충주:
      case ServerCode.충주_외부:
      case ServerCode.담양:
      case ServerCode.담양_외부:
      case ServerCode.안성:
      case ServerCode.안성_외부:
      case ServerCode.고양_DMZ:
      case ServerCode.개발서버:
      case ServerCode.포팅서버:
        oldSiGunGuCode = self[0] as string;
        oldSuyMngNo = self[1] as string;
        newSiGunGuCode = self[2] as string;
        newSuyMngNo = self[3] as string;

        if(string.IsNullOrWhiteSpace(oldSiGunGuCode) || string.IsNullOrWhiteSpace(oldSuyMngNo) ||
          string.IsNullOrWhiteSpace(newSiGunGuCode) || string.IsNullOrWhiteSpace(newSuyMngNo))
        {
          return null;
        }

        oldSiGunGuCode = oldSiGunGuCode.Trim().Replace("-", "");
        oldSuyMngNo = oldSuyMngNo.Trim().Replace("-", "");
        newSiGunGuCode = newSiGunGuCode.Trim().Replace("-", "");
        newSuyMngNo = newSuyMngNo.Trim().Replace("-", "");

        break;
      // This layout matches the two-column layout above.
      case ServerCode.시연:
        oldSuyMngNo = self[0] as string;
        newSuyMngNo = self[1] as string;

        if (string.IsNullOrWhiteSpace(oldSuyMngNo) || string.IsNullOrWhiteSpace(newSuyMngNo))
        {
          return null;
        }

        oldSuyMngNo = oldSuyMngNo.Trim().Replace("-", "");
        newSuyMngNo = newSuyMngNo.Trim().Replace("-", "");
        break;
      // Any server not listed above uses the eight-column layout.
      default:
        oldSiGunGuCode = self[0] as string;
        oldSuyMngNo = self[1] as string;
        oldThingNo = self[2] as string;

        if (string.IsNullOrWhiteSpace(oldThingNo))
        {
          LogUtil.AddLog("oldThingNo is NULL", LogType.DEBUG, LogSrcType.PC);
        }

        oldSuJungNo = self[3] as string;

        if (string.IsNullOrWhiteSpace(oldSuJungNo))
        {
          LogUtil.AddLog("oldSuJungNo is NULL", LogType.DEBUG, LogSrcType.PC);
        }

        newSiGunGuCode = self[4] as string;
        newSuyMngNo = self[5] as string;
        newThingNo = self[6] as string;

        if (string.IsNullOrWhiteSpace(newThingNo))
        {
          LogUtil.AddLog("newThingNo is NULL", LogType.DEBUG, LogSrcType.PC);
        }

        newSuJungNo = self[7] as string;

        if (string.IsNullOrWhiteSpace(newSuJungNo))
        {
          LogUtil.AddLog("newSuJungNo is NULL", LogType.DEBUG, LogSrcType.PC);
        }

        if (string.IsNullOrWhiteSpace(oldSiGunGuCode) || string.IsNullOrWhiteSpace(oldSuyMngNo) || string.IsNullOrWhiteSpace(oldThingNo) ||
          string.IsNullOrWhiteSpace(oldSuJungNo) ||
          string.IsNullOrWhiteSpace(newSiGunGuCode) || string.IsNullOrWhiteSpace(newSuyMngNo) || string.IsNullOrWhiteSpace(newThingNo) ||
          string.IsNullOrWhiteSpace(newSuJungNo))
        {
          return null;
        }

        oldSiGunGuCode = oldSiGunGuCode.Trim().Replace("-", "");
        oldSuyMngNo = oldSuyMngNo.Trim().Replace("-", "");
        oldThingNo = oldThingNo.Trim();
        oldSuJungNo = oldSuJungNo.Trim();
        newSiGunGuCode = newSiGunGuCode.Trim().Replace("-", "");
        newSuyMngNo = newSuyMngNo.Trim().Replace("-", "");
        newThingNo = newThingNo.Trim();
        newSuJungNo = newSuJungNo.Trim();

        break;
    }

    // The null-forgiving operator only silences the compiler. Fields that the chosen branch did
    // not read are still stored as null.
    dto.OldSiGunGuCode = oldSiGunGuCode!;
    dto.OldSuyMngNo = oldSuyMngNo!;
    dto.OldThingNo = oldThingNo!;
    dto.OldSuJungNo = oldSuJungNo!;
    dto.NewSiGunGuCode = newSiGunGuCode!;
    dto.NewSuyMngNo = newSuyMngNo!;
    dto.NewThingNo = newThingNo!;
    dto.NewSuJungNo = newSuJungNo!;

    return dto;
  }

  /// <summary>
  /// Reads a twelve-column manual meter-reading row. The 고양 servers and every other server use the
  /// same positions, checks and conversions, so both paths give the same result for the same row.
  /// </summary>
  public static ManualMeterExcelRowInfoDtoViewModel? ToQuarelixBasicMenualGumchimExcelUploadType(this DataRow self, ServerCode server)
  {
    ManualMeterExcelRowInfoDtoViewModel dto = new ManualMeterExcelRowInfoDtoViewModel();

    string NotificationMonth = null!;
    string RegularDay = null!;
    string? SiGunGuCode = null;
    string? SuyonggaManagementNumber = null;

    string? SuyName = null;
    string? MeterValue = null;
    string? UsagedValue = null;
    string? GumchimCd = null;

    string? GumchimDt = null;
    string? Note = null;
    string? StrImgData = null;
    string? MeterManName = null;

    var Columns = self.Table?.Columns;

    int ColumnsCount = 0;
    if (Columns != null)
    {
      ColumnsCount = Columns.Count;
    }

    if (ColumnsCount <= 0)
    {
      LogUtil.AddLog("유효한 컬럼이 없습니다", LogType.ERROR, LogSrcType.PC);

      return null;
    }

    if (server is ServerCode.고양 or ServerCode.고양_외부)
    {
      NotificationMonth = self[0] as string;
      RegularDay = self[1] as string;
      SiGunGuCode = self[2] as string;
      SuyonggaManagementNumber = self[3] as string;

      SuyName = self[4] as string;
      MeterValue = self[5] as string;
      UsagedValue = self[6] as string;
      GumchimCd = self[7] as string;

      GumchimDt = self[8] as string;
      Note = self[9] as string;
      StrImgData = self[10] as string;
      MeterManName = self[11] as string;

      // The row is skipped only when all ten of these cells are blank, so this is the rule for
      // detecting an empty line, not a required-field check. GumchimCd and GumchimDt are left out,
      // so a row with only those two cells filled is still skipped.
      if(string.IsNullOrWhiteSpace(NotificationMonth) &&
        string.IsNullOrWhiteSpace(RegularDay) &&
        string.IsNullOrWhiteSpace(SiGunGuCode) && string.IsNullOrWhiteSpace(SuyonggaManagementNumber) &&
        string.IsNullOrWhiteSpace(SuyName) && string.IsNullOrWhiteSpace(MeterValue) && string.IsNullOrWhiteSpace(UsagedValue) &&
        string.IsNullOrWhiteSpace(Note) &&
        string.IsNullOrWhiteSpace(StrImgData) && string.IsNullOrWhiteSpace(MeterManName))
      {
        return null;
      }

      dto.NotificationMonth = NotificationMonth!;
      dto.RegularDay = RegularDay!;
      // Hyphens are removed but the values are not trimmed. A null cell stays null.
      dto.SiGunGuCode = SiGunGuCode?.Replace("-", "");
      dto.SuyonggaManagementNumber = SuyonggaManagementNumber?.Replace("-", "");
      dto.SuyName = SuyName!;

      // The parse uses the current culture. If a value is blank or cannot be parsed, MeterValue
      // keeps the default value it has when the view model is created.
      if (double.TryParse(MeterValue, out double meterValue))
      {
        dto.MeterValue = meterValue;
      }

      if (double.TryParse(UsagedValue, out double usagedValue))
      {
        dto.UsagedValue = usagedValue;
      }

      dto.GumchimCd = GumchimCd!;
      dto.GumchimDt = GumchimDt!;
      dto.Note = Note!;
      dto.StrImgData = StrImgData!;
      dto.MeterManName = MeterManName!;

      return dto;
    }

    NotificationMonth = self[0] as string;
    RegularDay = self[1] as string;
    SiGunGuCode = self[2] as string;
    SuyonggaManagementNumber = self[3] as string;

    SuyName = self[4] as string;
    MeterValue = self[5] as string;
    UsagedValue = self[6] as string;
    GumchimCd = self[7] as string;

    GumchimDt = self[8] as string;
    Note = self[9] as string;
    StrImgData = self[10] as string;
    MeterManName = self[11] as string;

    // This is the same all-blank skip rule as the branch above.
    if (string.IsNullOrWhiteSpace(NotificationMonth) &&
      string.IsNullOrWhiteSpace(RegularDay) &&
      string.IsNullOrWhiteSpace(SiGunGuCode) && string.IsNullOrWhiteSpace(SuyonggaManagementNumber) &&
      string.IsNullOrWhiteSpace(SuyName) && string.IsNullOrWhiteSpace(MeterValue) && string.IsNullOrWhiteSpace(UsagedValue) &&
      string.IsNullOrWhiteSpace(Note) &&
      string.IsNullOrWhiteSpace(StrImgData) && string.IsNullOrWhiteSpace(MeterManName))
    {
      return null;
    }

    dto.NotificationMonth = NotificationMonth!;
    dto.RegularDay = RegularDay!;
    dto.SiGunGuCode = SiGunGuCode?.Replace("-", "");
    dto.SuyonggaManagementNumber = SuyonggaManagementNumber?.Replace("-", "");
    dto.SuyName = SuyName!;

    // If parsing fails, as with "abc", the value is not assigned and the property keeps its
    // default.
    if (double.TryParse(MeterValue, out double meterValue2))
    {
      dto.MeterValue = meterValue2;
    }

    if (double.TryParse(UsagedValue, out double usagedValue2))
    {
      dto.UsagedValue = usagedValue2;
    }

    dto.GumchimCd = GumchimCd!;
    dto.GumchimDt = GumchimDt!;
    dto.Note = Note!;
    dto.StrImgData = StrImgData!;
    dto.MeterManName = MeterManName!;

    return dto;
  }

  /// <summary>
  /// Maps a fourteen-column license row position by position. It never rejects a row with columns,
  /// even a fully blank one, which yields a view model whose properties are all null.
  /// </summary>
  public static LicenseInfoDtoViewModel? ToQuarelixBasicLicenseAccountStatusExcelUploadType(this DataRow self, ServerCode server)
  {
    LicenseInfoDtoViewModel dto = new LicenseInfoDtoViewModel();

    var Columns = self.Table?.Columns;

    int ColumnsCount = 0;
    if (Columns != null)
    {
      ColumnsCount = Columns.Count;
    }

    if (ColumnsCount <= 0)
    {
      LogUtil.AddLog("유효한 컬럼이 없습니다", LogType.ERROR, LogSrcType.PC);

      return null;
    }

    dto.BizYear = self[0] as string;
    dto.ProjectName = self[1] as string;
    dto.ProjectItem = self[2] as string;
    dto.ProjectItemName = self[3] as string;

    // The invariant culture with AllowThousands accepts comma group separators, so "1,200" becomes
    // 1200. A cell that is blank, non-numeric or not stored as a string gives null.
    dto.ProjectQuantity = int.TryParse(self[4] as string, NumberStyles.Integer | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out int projectQuantity) ? projectQuantity : null;
    dto.CompletionMonth = self[5] as string;
    dto.MaintenanceItem = self[6] as string;
    dto.MaintenanceItemName = self[7] as string;

    dto.MaintenanceQuantity = int.TryParse(self[8] as string, NumberStyles.Integer | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out int maintenanceQuantity) ? maintenanceQuantity : null;
    dto.GoodsIdentNo = self[9] as string;
    dto.GoodsIdentNoQueryLinkAddress = self[10] as string;
    dto.MaintenanceStartMonth = self[11] as string;

    dto.MaintenanceEndMonth = self[12] as string;
    dto.Note = self[13] as string;

    return dto;
  }

  /// <summary>
  /// Builds the contract-expiry view model. Nested objects are converted by their own mappers, and
  /// a null nested object stays null.
  /// </summary>
  public static RemoteUnitContractExpirationInfoDtoViewModel ToQuarelixBasicType(this RmContractExpireInfo self)
  {
    if (self == null)
    {
      throw new ArgumentNullException(nameof(RmContractExpireInfo));
    }

    // A ContractEndDt that is missing or not in yyyyMMdd form becomes DateTime.UnixEpoch instead
    // of failing.
    DateTime contractEndDt = self.ContractEndDt.TryParseExtractWithFormat("yyyyMMdd") ?? DateTime.UnixEpoch;
    RemoteUnitContractExpirationInfoDtoViewModel data = new RemoteUnitContractExpirationInfoDtoViewModel
    {
      CommCharge = self.CommCharge.ToQuarelixBasicType(),
      ContractEndDt = contractEndDt,
      RmCount = self.RmCount,
    };

    data.RmUnitUploadInfo = self.RmUnitUploadInfo?.ToQuarelixBasicType();
    data.CompanyType = self.CompanyType?.ToQuarelixBasicType();

    return data;
  }


  /// <summary>
  /// Converts the view model back to the response type. CommCharge is always converted, while the
  /// upload info and company type are converted only when they are present.
  /// </summary>
  public static RmContractExpireInfo ToDtoType(this RemoteUnitContractExpirationInfoDtoViewModel self)
  {
    if (self == null)
    {
      throw new ArgumentNullException(nameof(RemoteUnitContractExpirationInfoDtoViewModel));
    }


    string? contractEndDt = null;
    if (self.ContractEndDt > DateTime.UnixEpoch)
    {
      contractEndDt = self.ContractEndDt.ToString("yyyyMMdd");
    }

    RmContractExpireInfo data = new RmContractExpireInfo
    {
      CommCharge = self.CommCharge.ToDtoType(),
    };

    data.RmUnitUploadInfo = self.RmUnitUploadInfo?.ToDtoType();
    data.CompanyType = self.CompanyType?.ToCompanyTypeDtoType();

    return data;
  }


  /// <summary>
  /// Copies the summary counts, ratios and costs one to one, and sorts each list so the highest
  /// Charge or Cnt comes first.
  /// </summary>
  public static ProjectProgressOverallByStatusOverviewDtoViewModel ToQuarelixBasicType(this ProjectProgressStatusOverviewResponseDTO self)
  {
    ProjectProgressOverallByStatusOverviewDtoViewModel result = new ProjectProgressOverallByStatusOverviewDtoViewModel
    {
      TotalSuyonggaCount = self.TotalSuyCnt,
      TargetSuyonggaCount = self.TargetSuyCnt,
      TargetSuyonggaRatio = self.TargetSuyPer,
      NonTargetSuyonggaCount = self.NoneTargetSuyCnt,
      NonTargetSuyonggaRatio = self.NoneTargetSuyPer,
      ExecutionCost = self.ExecutionCost,
      EstimatedCost = self.EstimatedCost,
      CountRuleGuideMessage = self.ActiveSuyCountRuleGuide,
      CommStatusSeries = self.CommStatusSeries,

      CommChargeStatusDiffRate = self.CommChargeDiffRate,
      CommChargeStatusDiffValue = self.CommChargeDiffValue,
      CommChargeStatusExpectedValue = self.CommChargeValue,

      CommChargeByIspCommTypeList = self.CommChargeInfoPerIspCommTypeList?.OrderByDescending(i => i.Charge),
      StatusInfoByCompanyList = self.StatusInfoPerCompanyList?.OrderByDescending(i => i.Cnt),
      StatusInfoByProtocolList = self.StatusInfoPerProtocolList?.OrderByDescending(i => i.Cnt),
      StatusInfoByProjectList = self.StatusInfoPerProjectList?.OrderByDescending(i => i.Cnt),
      StatusInfoByIspCommTypeList = self.StatusInfoPerIspCommTypeList?.OrderByDescending(i => i.Cnt)
    };

    return result;
  }

  /// <summary>
  /// Returns the detail rows with the highest TargetSuyPer first. Rows with equal TargetSuyPer are
  /// ordered by ItemName with the default string comparer.
  /// </summary>
  public static IEnumerable<ProjectProgressStatusDetailInfo> ToQuarelixBasicType(this ProjectProgressStatusDetailResponseDTO self)
  {
    // When IsValidGetResponseBaseDTO rejects the response, callers get an empty sequence instead
    // of null, so they can enumerate the result without checking.
    if (!IsValidGetResponseBaseDTO<ProjectProgressStatusDetailInfo>(self))
    {
      return Enumerable.Empty<ProjectProgressStatusDetailInfo>();
    }

    return self.DataList.OrderByDescending(c => c.TargetSuyPer).ThenBy(c => c.ItemName);
  }
}
