/*
 * Defines row shapes for project progress counts grouped by different keys. Each shape inherits
 * the same seven count columns from HisProjectProgressStatusBase and adds only the columns of its
 * own grouping key: block, local government, meter durability, meter gu, meter man, meter type,
 * upjong or division.
 */
using LanvoRix;

namespace PellaRen;

/// <summary>
/// Unlike most models here, this class has no Table attribute and no base class. Its count
/// properties are plain ints and default to zero.
/// </summary>
public class HisProjectProgressStatusBase
{
    [Column("TOTAL_SUY_CNT")] public int TotalSuyCnt { get; set; }
    [Column("TOTAL_SMART_SUY_CNT")] public int TotalSmartSuyCnt { get; set; }
    [Column("TARGET_SUY_CNT")] public int TargetSuyCnt { get; set; }
    [Column("TARGET_SMART_SUY_CNT")] public int TargetSmartSuyCnt { get; set; }
    [Column("INSTALLABLE_SUY_CNT")] public int InstallableSuyCnt { get; set; }
    [Column("INSTALLED_SUY_CNT")] public int InstalledSuyCnt { get; set; }
    [Column("INSTALLED_VIDEO_SUY_CNT")] public int InstalledVideoSuyCnt { get; set; }
}

public class HisProjectProgressStatusPerBlock : HisProjectProgressStatusBase
{
    [Column("BLOCK_ID")] public int BlockId { get; set; }
    [Column("BLOCK_DISPLAY_NM")] public string? BlockName { get; set; }
}

public class HisProjectProgressStatusPerEmd : HisProjectProgressStatusBase
{
    /// <summary>
    /// Carries both a local government and its upper one, so each row names two levels of that
    /// hierarchy.
    /// </summary>
    [Column("LOCGOV_ID")] public int LocGovId { get; set; }
    [Column("LOCGOV_NM")] public string? LocGovName { get; set; }
    [Column("UP_LOCGOV_ID")] public int UpLocGovId { get; set; }
    [Column("UP_LOCGOV_NM")] public string? UpLocGovName { get; set; }
}

/// <summary>
/// Adds no members, so it reuses every column of the Emd shape under its own type name.
/// </summary>
public class HisProjectProgressStatusPerBEmd : HisProjectProgressStatusPerEmd
{
}

public class HisProjectProgressStatusPerMeterDurability : HisProjectProgressStatusBase
{
    /// <summary>
    /// The grouping key here is an enum rather than an id and name pair.
    /// </summary>
    [Column("METER_DURABILITY")] public MeterDurability MeterDurability { get; set; }
}

public class HisProjectProgressStatusPerMeterGu : HisProjectProgressStatusBase
{
    [Column("METER_GU_NO")] public int MeterGuNo { get; set; }
    [Column("METER_GU_NM")] public string? MeterGuName { get; set; }
}

public class HisProjectProgressStatusPerMeterMan : HisProjectProgressStatusBase
{
    [Column("METERMAN_ID")] public int MeterManId { get; set; }
    [Column("METERMAN_DISPLAY_NM")] public string? MeterManDisplayName { get; set; }
}

public class HisProjectProgressStatusPerMeterType : HisProjectProgressStatusBase
{
    [Column("METER_TYPE_CODE")] public string? MeterTypeCode { get; set; }
    [Column("METER_TYPE_NM")] public string? MeterTypeName { get; set; }
}

public class HisProjectProgressStatusPerUpJong : HisProjectProgressStatusBase
{
    [Column("UPJONG_CODE")] public string? UpJongCode { get; set; }
    [Column("UPJONG_NM")] public string? UpJongName { get; set; }
}

public class HisProjectProgressStatusPerDivision : HisProjectProgressStatusBase
{
    [Column("DIVISION_ID")] public int DivisionId { get; set; }
    [Column("DIVISION_NM")] public string? DivisionName { get; set; }
}
