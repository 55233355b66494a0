/*
 * Holds a count keyed by an item code, an item id and an item sub id.
 */
using LanvoRix;

namespace PellaRen;

public class ItemCount : BaseModel
{
    [Column("ITEM_CODE")] public string? ItemCode { get; set; }
    [Column("ITEM_ID")] public int ItemId { get; set; }
    [Column("ITEM_SUB_ID")] public int ItemSubId { get; set; }
    [Column("CNT")] public int Cnt { get; set; }
}
