/*
 * History row for table WTV01HH_REGULAR_GUMCHIM_DATA_YYYYMM. It holds the receive time, comm key,
 * meter time and value, parse status, raw received data, counts and ack results.
 * RegularGumchimDataUnr.ToRegularGumchimData builds one of these from an Unr row but fills only
 * some of the fields.
 */
using LanvoRix;

namespace PellaRen;

[Table("WTV01HH_REGULAR_GUMCHIM_DATA_YYYYMM")]
public class RegularGumchimData : BaseHis
{
    [Column("RCV_DT")]
    public string? RcvDt { get; set; }

    [Column("SUY_PK_RM")]
    public string? SuyPkRm { get; set; }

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
    
    /// <summary>
    /// A bool for the ACK_RCV_SUCCESS_YN column, false until it is set.
    /// </summary>
    [Column("ACK_RCV_SUCCESS_YN")] 
    public bool IsAckRcvSuccess { get; set; }

    /// <summary>
    /// These five properties have no Column attribute; RmUnitInfo and SuyonggaInfo are the related
    /// records that ToRegularGumchimData receives as arguments.
    /// </summary>
    public RmUnitInfo? RmUnitInfo { get; set; }
    public SuyonggaInfo? SuyonggaInfo { get; set; }
    public CompanyType? HisProjectCompanyType { get; set; }
    public string? AppId { get; set; }
    public string? ServiceCode { get; set; }
}
