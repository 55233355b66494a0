/*
 * Maps the suyongga info table, carrying key parts, name, address, contact details, area and block
 * codes, the reading schedule, recent job keys and skip flags. A few unattributed properties hold
 * extra values such as last readings. Two helper methods build underscore-joined keys from the
 * numbered key parts. The extension class adds a city code object.
 */
using LanvoRix;

namespace PellaRen;

[Table("WTISUYONGGA_INFO_TB")]
public class SuyonggaInfo : BaseDml
{
    [Column("SUY_PK_MAIN")] public string? SuyPkMain { get; set; }
    [Column("SUY_PK_RM")] public string? SuyPkRm { get; set; }

    /// <summary>
    /// All five numbered parts feed GetPkNumsKey, and parts 2 to 4 feed GetPkNumsKeyForDorbelor.
    /// </summary>
    [Column("SUY_PK_1")] public string? SuyPk1 { get; set; }
    [Column("SUY_PK_2")] public string? SuyPk2 { get; set; }
    [Column("SUY_PK_3")] public string? SuyPk3 { get; set; }
    [Column("SUY_PK_4")] public string? SuyPk4 { get; set; }
    [Column("SUY_PK_5")] public string? SuyPk5 { get; set; }

    [Column("SUY_PK_FULL")] public string? SuyPkFull { get; set; }
    [Column("SUY_NO_COMMON")] public string? SuyNoCommon { get; set; }

    [Column("SUY_NM")] public string? SuyName { get; set; }
    [Column("SUY_SANGHO")] public string? SuySangHo { get; set; }


    [Column("SUY_ADDR1")] public string? SuyAddr1 { get; set; }
    [Column("SUY_ADDR2")] public string? SuyAddr2 { get; set; }
    [Column("SUY_ADDR_DETAIL")] public string? SuyAddrDetail { get; set; }

    [Column("SUY_TEL_NO")] public string? SuyTelNo { get; set; }
    [Column("SUY_PHONE_NO")] public string? SuyPhoneNo { get; set; }

    /// <summary>
    /// The ids and codes come in plain and B_-prefixed pairs, each stored in its own column.
    /// </summary>
    [Column("EMD_LOCGOV_ID")] public int EmdLocGovId { get; set; }
    [Column("B_EMD_LOCGOV_ID")] public int BEmdLocGovId { get; set; }

    [Column("EMD_CODE")] public string? EmdCode { get; set; }
    [Column("B_EMD_CODE")] public string? BEmdCode { get; set; }

    [Column("BLOCK_ID")] public int BlockId { get; set; }
    [Column("BLOCK1_CODE")] public string? Block1Code { get; set; }
    [Column("BLOCK2_CODE")] public string? Block2Code { get; set; }
    [Column("BLOCK3_CODE")] public string? Block3Code { get; set; }

    [Column("BUNGU")] public string? BunGu { get; set; }
    [Column("SEARCHED_BLOCK_ID")] public int SearchedBlockId { get; set; }
    [Column("GAGUSU")] public int Gagusu { get; set; }
    [Column("METERMAN_ID")] public int MeterManId { get; set; }
    [Column("METERMAN_CODE")] public string? MeterManCode { get; set; }
    [Column("NABGI_IL")] public string? NabGiIl { get; set; }
    [Column("GUMCHIM_IL")] public string? GumChimIl { get; set; }
    [Column("GUMCHIM_JUGI")] public int GumChimJuGi { get; set; }
    [Column("GUMCHIM_ODDEVEN")] public int GumChimOddEven { get; set; }

    [Column("RM_UNIT_INSERT_DT")] public string? RmUnitInsertDt { get; set; }
    [Column("RM_UNIT_TRANS_DT")] public string? RmUnitTransDt { get; set; }


    [Column("RECENT_MAINTENANCE_KEY")] public string? RecentMaintenanceKey { get; set; }
    [Column("RECENT_RM_JOB_KEY")] public string? RecentRmJobKey { get; set; }
    [Column("RECENT_METER_JOB_KEY")] public string? RecentMeterJobKey { get; set; }
    [Column("RECENT_SUYONGGA_NOTE_KEY")] public string? RecentSuyonggaNoteKey { get; set; }

    [Column("METER_UNIT_KEY")] public string? MeterUnitKey { get; set; }
    [Column("RM_UNIT_KEY")] public string? RmUnitKey { get; set; }

    [Column("NOTE")] public string? Note { get; set; }

    /// <summary>
    /// Each skip flag is a bool column, and the update skip also has its own release date string.
    /// </summary>
    [Column("UPD_SKIP_YN")] public bool IsUpdSkip { get; set; }
    [Column("UPD_SKIP_RELEASE_DT")] public string? UpdateSkipReleaseDt { get; set; }

    [Column("TAX_SKIP_YN")] public bool IsTaxSkip { get; set; }
    [Column("METER_AS_COMPANY_ID")] public int MeterAsCompanyId { get; set; }

    [Column("TEMP_YN")]
    public bool IsTemp { get; set; }

    /// <summary>
    /// These four properties carry no Column attribute, unlike the rest of the class.
    /// </summary>
    public string? LastRcvDate { get; set; }
    public string? LastMeterDate { get; set; }
    public double? LastMeterValue { get; set; }
    public string? MeterAsCompanyName { get; set; }

    /// <summary>
    /// Casts the integer column straight to GumchimPeriod without a range check, so an int that
    /// matches no enum member still comes through as that raw value.
    /// </summary>
    public GumchimPeriod GumchimPeriod => (GumchimPeriod)this.GumChimJuGi;

    /// <summary>
    /// Joins all five parts with underscores, and a null part becomes empty, so the parts "A", "B",
    /// "C", "D" and null give "A_B_C_D_".
    /// </summary>
    public string GetPkNumsKey()
    {
        return $"{SuyPk1}_{SuyPk2}_{SuyPk3}_{SuyPk4}_{SuyPk5}";
    }

    /// <summary>
    /// Uses only parts 2 to 4: with SuyPk2="B", SuyPk3="C" and SuyPk4="D" the result is "B_C_D",
    /// whatever parts 1 and 5 hold.
    /// </summary>
    public string GetPkNumsKeyForDorbelor()
    {
        return $"{SuyPk2}_{SuyPk3}_{SuyPk4}";
    }
}

public class SuyonggaInfoExtension : SuyonggaInfo
{
    public CommonCodeInfo? CityCodeInfo { get; set; } //시도 정보
}
