/*
 * Maps six customer-side tables to classes: the customer base row, work allocation, meter and
 * remote meter module mappings, and their status rows. The base, both map classes and both status
 * classes each carry a SuyPkMain column as the shared customer key, while SuyonggaAlloc points at
 * a mapping through MapKey. No class holds a reference to another, so links exist only as matching
 * key values. Every class stores LastUpdateDt as a string rather than a DateTime.
 */
using LanvoRix;

namespace PellaRen;

/// <summary>
/// Work allocation row: WorkUserSeqId and WorkType say who does which kind of work, and MapKey
/// names the mapping the work belongs to.
/// </summary>
[Table("WTISUYONGGA_ALLOC_TB")]
public class SuyonggaAlloc : BaseModel
{
    [Column("ALLOC_ID")]
    public int AllocId { get; set; }
    [Column("ALLOC_KEY")]
    public string AllocKey { get; set; }

    /// <summary>
    /// Same column name as MapKey in SuyonggaMeterMap and SuyonggaRmMap. Nothing here checks that
    /// the value exists in either table or says which table it refers to.
    /// </summary>
    [Column("MAP_KEY")]
    public string MapKey { get; set; }
    [Column("WORK_USR_SEQ_ID")]
    public int WorkUserSeqId { get; set; }
    [Column("WORK_TYPE")]
    public WorkType WorkType { get; set; }

    [Column("LAST_UPDUSR_DT")]
    public string LastUpdateDt { get; set; }
}

/// <summary>
/// Customer master row. The key is kept both split, in SuyPkMain, SuyPkRm and SuyPk1 to SuyPk5, and
/// whole, in SuyPkFull. Nothing in this class derives one from the others, so changing one part
/// does not update SuyPkFull.
/// </summary>
[Table("WTISUYONGGA_BASE_TB")]
public class SuyonggaBase : BaseModel
{
    [Column("SUY_PK_MAIN")]
    public string SuyPkMain { get; set; }
    [Column("SUY_PK_RM")]
    public string SuyPkRm { get; set; }
    [Column("SUY_PK_1")]
    public string SuyPk1 { get; set; }
    [Column("SUY_PK_2")]
    public string SuyPk2 { get; set; }
    [Column("SUY_PK_3")]
    public string SuyPk3 { get; set; }
    [Column("SUY_PK_4")]
    public string SuyPk4 { get; set; }
    [Column("SUY_PK_5")]
    public string SuyPk5 { get; set; }
    [Column("SUY_PK_FULL")]
    public string SuyPkFull { get; set; }
    [Column("SUY_NM")]
    public string SuyName { get; set; }

    [Column("DIVISION_ID")]
    public int DivisionId { get; set; }
    [Column("BLOCK_ID")]
    public int BlockId { get; set; }
    [Column("METERMAN_ID")]
    public int MeterManId { get; set; }

    [Column("METER_GU_NO")]
    public int MeterGuNo { get; set; }
    [Column("METER_DURABILITY")]
    public MeterDurability MeterDurability { get; set; }
    [Column("UPJONG_CODE")]
    public string UpJongCode { get; set; }
    [Column("JOJUNG_CODE")]
    public string JoJungCode { get; set; }
    [Column("METER_TYPE")]
    public string MeterType { get; set; }
    [Column("COMPLAINT_YN")]
    public bool IsComplaint { get; set; }
    [Column("AS_YN")]
    public bool IsAs { get; set; }
    /// <summary>
    /// Nullable coordinates: null means no position is stored, which differs from a point at 0,0.
    /// </summary>
    [Column("GIS_X")]
    public double? GisX { get; set; }
    [Column("GIS_Y")]
    public double? GisY { get; set; }

    [Column("LAST_UPDUSR_DT")]
    public string LastUpdateDt { get; set; }
}

[Table("WTISUYONGGA_METER_MAP_TB")]
public class SuyonggaMeterMap : BaseModel
{
    // 미터 매핑
    [Column("MAP_ID")]
    public int MapId { get; set; }
    [Column("MAP_KEY")]
    public string MapKey { get; set; }
    [Column("PROJECT_COMPANY_MAP_ID")]
    public int ProjectCompanyMapId { get; set; }
    [Column("SUY_PK_MAIN")]
    public string SuyPkMain { get; set; }
    [Column("PROJECT_ID")]
    public int ProjectId { get; set; }
    [Column("CONS_COMPANY_ID")]
    public int ConsCompanyId { get; set; }
    [Column("MANU_COMPANY_ID")]
    public int ManuCompanyId { get; set; }
    [Column("MNG_TYPE")]
    public MngType MngType { get; set; }
    [Column("METER_STTUS")]
    public MeterStatus MeterStatus { get; set; }
    [Column("LAST_JOB_DT")]
    public string LastJobDt { get; set; }
    /// <summary>
    /// IsComplete and IsActive are independent flags; nothing here ties them, so a mapping can be
    /// complete yet inactive.
    /// </summary>
    [Column("COMPLETE_YN")]
    public bool IsComplete { get; set; }
    [Column("ACTIVE_YN")]
    public bool IsActive { get; set; }

    [Column("LAST_UPDUSR_DT")]
    public string LastUpdateDt { get; set; }
}

/// <summary>
/// Holds only the customer key and update time, with no status field of its own.
/// </summary>
[Table("WTISUYONGGA_METER_STTUS_TB")]
public class SuyonggaMeterStatus : BaseModel
{
    [Column("SUY_PK_MAIN")]
    public string SuyPkMain { get; set; }

    [Column("LAST_UPDUSR_DT")]
    public string LastUpdateDt { get; set; }
}

/// <summary>
/// Has the same columns as SuyonggaMeterMap except that BuildStatus replaces MngType and
/// MeterStatus. Shared handling of both maps can therefore use every field except that one.
/// </summary>
[Table("WTISUYONGGA_RM_MAP_TB")]
public class SuyonggaRmMap : BaseModel
{
    // 원격검침모듈(RM) 매핑(설치)
    [Column("MAP_ID")]
    public int MapId { get; set; }
    [Column("MAP_KEY")]
    public string MapKey { get; set; }
    [Column("PROJECT_COMPANY_MAP_ID")]
    public int ProjectCompanyMapId { get; set; }
    [Column("SUY_PK_MAIN")]
    public string SuyPkMain { get; set; }
    [Column("PROJECT_ID")]
    public int ProjectId { get; set; }
    [Column("CONS_COMPANY_ID")]
    public int ConsCompanyId { get; set; }
    [Column("MANU_COMPANY_ID")]
    public int ManuCompanyId { get; set; }
    [Column("BUILD_STTUS")]
    public BuildStatus BuildStatus { get; set; }
    [Column("LAST_JOB_DT")]
    public string LastJobDt { get; set; }
    [Column("COMPLETE_YN")]
    public bool IsComplete { get; set; }
    [Column("ACTIVE_YN")]
    public bool IsActive { get; set; }

    [Column("LAST_UPDUSR_DT")]
    public string LastUpdateDt { get; set; }
}

[Table("WTISUYONGGA_RM_STTUS_TB")]
public class SuyonggaRmStatus : BaseModel
{
    // 원격검침모듈(RM) 정보
    [Column("SUY_PK_MAIN")]
    public string SuyPkMain { get; set; }
    [Column("ISP_COMM_TYPE")]
    public IspCommType IspCommType { get; set; }
    [Column("PROTOCOL_TYPE")]
    public ProtocolType ProtocolType { get; set; }
    /// <summary>
    /// Signal and battery readings are stored as text, so they need parsing before any numeric
    /// comparison or arithmetic.
    /// </summary>
    [Column("RSSI")]
    public string Rssi { get; set; }
    [Column("RSRP")]
    public string Rsrp { get; set; }
    [Column("BATTERY_VOLTAGE")]
    public string BatteryVoltage { get; set; }
    [Column("COMM_INTERVAL")]
    public int CommInterval { get; set; }
    /// <summary>
    /// The four reading fields are nullable doubles, so a missing reading stays null instead of
    /// reading as 0.
    /// </summary>
    [Column("TAX_DA_GUMCHIM_VALUE")]
    public double? TaxDaGumchimValue { get; set; }
    [Column("TAX_DA_USE_VALUE")]
    public double? TaxDaUseValue { get; set; }
    [Column("GUMCHIM_VALUE")]
    public double? GumchimValue { get; set; }
    [Column("USE_VALUE")]
    public double? UseValue { get; set; }
    [Column("OVERLOAD_RM_UNIT_YN")]
    public bool IsOverloadRmUnit { get; set; }
    [Column("COMM_STATUS_TYPE")]
    public CommStatusType CommStatusType { get; set; }
    /// <summary>
    /// RcvDate, MeterDate and MeterValue line up with LastRcvDate, LastMeterDate and LastMeterValue
    /// in RecentFinalData. The dates are strings, so their order depends on how they are formatted.
    /// </summary>
    [Column("RCV_DATE")]
    public string RcvDate { get; set; }
    [Column("METER_DATE")]
    public string MeterDate { get; set; }
    [Column("METER_VLU")]
    public double? MeterValue { get; set; }

    [Column("LAST_UPDUSR_DT")]
    public string LastUpdateDt { get; set; }
}
