/*
 * History row for table WTV01HH_REGULAR_GUMCHIM_DATA_UNR. It carries RmUnitKey and RmStatusType
 * where RegularGumchimData carries SuyPkRm, and otherwise has the same received fields.
 * ToRegularGumchimData converts it into that class once the related unit and the optional suyongga
 * info are known.
 */
using LanvoRix;

namespace PellaRen;

[Table("WTV01HH_REGULAR_GUMCHIM_DATA_UNR")]
public class RegularGumchimDataUnr: BaseHis
{
    [Column("RCV_DT")]
    public string? RcvDt { get; set; }

    [Column("RM_UNIT_KEY")]
    public string? RmUnitKey { get; set; }

    [Column("RM_STTUS_TYPE")] 
    public RmStatusType RmStatusType { get; set; }

    [Column("COMM_KEY")]
    public string? CommKey { get; set; }

    [Column("METER_DT")]
    public string? MeterDt { get; set; }

    [Column("METER_VALUE")]
    public double? MeterValue { get; set; }

    [Column("PARSE_STTUS")]
    public string? ParseStatus { get; set; }

    [Column("RCV_TOTAL_DATA")]
    public string? RcvTotalData { get; set; }

    [Column("DAY")] 
    public int Day { get; set; }

    [Column("GUM_COUNT")]
    public int GumCount { get; set; }

    [Column("COMM_TYPE")] 
    public CommType CommType { get; set; }

    [Column("PROTOCOL_TYPE")]
    public ProtocolType ProtocolType { get; set; }

    [Column("ERR_MSG")]
    public string? ErrMsg { get; set; }

    [Column("GUM_USAGES")]
    public string? GumUsages { get; set; }

    [Column("ACK_DT")]
    public string? AckDt { get; set; }

    [Column("ACK_DATA")]
    public string? AckData { get; set; }
    
    [Column("ACK_RCV")]
    public string? AckRcv { get; set; }
    
    [Column("ACK_RCV_SUCCESS_YN")] 
    public bool IsAckRcvSuccess { get; set; }

    public RmUnitInfo? RmUnitInfo { get; set; }
    public RmUnitInfoUnr? RmUnitInfoUnr { get; set; }
    public CompanyType? HisProjectCompanyType { get; set; }
    public string? AppId { get; set; }
    public string? ServiceCode { get; set; }

    /// <summary>
    /// Copies the receive time, comm key, raw data, day, and comm and protocol types. It stamps
    /// dbDate as both the save and update time and dbUser as both the save and update user, fields
    /// that RegularGumchimData inherits from BaseHis. Meter time and value, parse status, counts,
    /// errors, usages and ack fields are not copied and keep their defaults.
    /// </summary>
    public RegularGumchimData ToRegularGumchimData(RmUnitInfo rmUnitInfo, SuyonggaInfo? suyonggaInfo, string dbDate, string dbUser)
    {
        // SuyPkRm becomes an empty string, not null, when suyonggaInfo or its SuyPkRm is null. The
        // rmUnitInfo argument is used rather than this row's own RmUnitInfo.
        return new RegularGumchimData
        {
            RcvDt = RcvDt,
            SuyPkRm = suyonggaInfo?.SuyPkRm ?? "",
            CommKey = CommKey,
            RcvTotalData = RcvTotalData,
            Day = Day,
            CommType = CommType,
            ProtocolType = ProtocolType,
            DataSaveDt = dbDate,
            DataSaveUser = dbUser,
            LastUpdateDt = dbDate,
            LastUpdateUser = dbUser,
            RmUnitInfo = rmUnitInfo,
            SuyonggaInfo = suyonggaInfo
        };
    }
}
