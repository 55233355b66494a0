/*
 * Holds a date string keyed by the same item code, id and sub id that ItemCount uses.
 */
using LanvoRix;

namespace PellaRen;

public class ItemDate : BaseModel
{
    [Column("ITEM_CODE")] public string? ItemCode { get; set; }
    [Column("ITEM_ID")] public int ItemId { get; set; }
    [Column("ITEM_SUB_ID")] public int ItemSubId { get; set; }
    [Column("DATE")] public string? Date { get; set; }
}
