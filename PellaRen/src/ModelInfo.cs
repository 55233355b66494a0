/*
 * Describes a meter model, whose Table and Column attributes name WTIMODEL_INFO_TB and its
 * columns, linking a model id, key, code and name to a company id, three nullable numeric items
 * and a use flag held as IsUse.
 */
using LanvoRix;

namespace PellaRen;

/// <summary>
/// 모델
/// </summary>
[Table("WTIMODEL_INFO_TB")]
public class ModelInfo : BaseDml
{
    [Column("MODEL_ID")] public int ModelId { get; set; } // 모델식별자

    [Column("MODEL_KEY")] public string ModelKey { get; set; } // 모델식별키

    [Column("METER_MODEL_CODE")] public string ModelCode { get; set; } // 모델코드

    [Column("MODEL_NM")] public string ModelName { get; set; } // 모델명

    [Column("MODEL_DESC")] public string? ModelDesc { get; set; } // 비고

    [Column("COMPANY_ID")] public int CompanyId { get; set; } // 회사식별자
    [Column("ITEM1")] public double? Item1 { get; set; } // 항목1
    [Column("ITEM2")] public double? Item2 { get; set; } // 항목2
    [Column("ITEM3")] public double? Item3 { get; set; } // 항목3
    [Column("USE_YN")] public bool IsUse { get; set; } // 사용유무
}
