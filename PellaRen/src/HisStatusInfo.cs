/*
 * Defines small count rows for status summaries. Each row pairs one grouping key with a count, and
 * none of the classes has a Table attribute or a base class.
 */
using LanvoRix;

namespace PellaRen;

/// <summary>
/// Unlike the other shapes, this one has no grouping key, only a total count and a target count.
/// </summary>
public class HisStatusInfoInTotalProject
{
    [Column("TOTAL_SUY_CNT")] public int TotalSuyCnt { get; set; }
    [Column("TARGET_SUY_CNT")] public int TargetSuyCnt { get; set; }
}

public class HisStatusInfoPerAssetStatus
{
    [Column("ASSET_STTUS")] public AssetStatus AssetStatus { get; set; }
    [Column("CNT")] public int Cnt { get; set; }
}

public class HisStatusInfoPerCompany
{
    [Column("COMPANY_ID")] public int CompanyId { get; set; }
    [Column("COMPANY_NM")] public string? CompanyName { get; set; }

    [Column("SUY_CNT")]
    public int SuyCnt { get; set; }
}

/// <summary>
/// Keeps IspType and CommType as two columns. Unlike HisMonthlyIspCommStatus, it offers no combined
/// IspCommType property.
/// </summary>
public class HisStatusInfoPerIspCommType
{
    [Column("ISP_TYPE")] public IspType IspType { get; set; }

    [Column("COMM_TYPE")] public CommType CommType { get; set; }

    [Column("SUY_CNT")]
    public int SuyCnt { get; set; }
}

/// <summary>
/// Label is a free string key, so any grouping that yields a text label and a count can fill this
/// shape.
/// </summary>
public class HisStatusInfoPerLabel
{
    [Column("LABEL")] public string? Label { get; set; }
    [Column("CNT")] public int Cnt { get; set; }
}

public class HisStatusInfoPerProject
{
    [Column("PROJECT_ID")] public int ProjectId { get; set; }
    [Column("PROJECT_NM")] public string? ProjectName { get; set; }

    [Column("SUY_CNT")]
    public int SuyCnt { get; set; }
}

public class HisStatusInfoPerProtocol
{
    [Column("PROTOCOL_TYPE")]
    public ProtocolType ProtocolType { get; set; }

    [Column("SUY_CNT")]
    public int SuyCnt { get; set; }
}
