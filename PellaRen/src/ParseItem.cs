/*
 * One named value taken from a parsed message, with its display value, raw text and a nesting
 * depth. Each constructor fills a different subset: only the second sets CommTestItem, only the
 * third sets Depth, and none sets CommTestResultError or ItemEtc, which stay null until assigned.
 */
using LanvoRix;

namespace PellaRen;

public class ParseItem
{
    public CommTestItem CommTestItem { get; set; }

    public CommTestResultError CommTestResultError { get; set; }

    public string ItemName { get; set; }
    public string ItemValue { get; set; }
    public string ItemRaw { get; set; }
    public string ItemEtc { get; set; }
    public int Depth { get; set; }

    public ParseItem(string itemName, string itemValue, string itemRaw)
    {
        ItemName = itemName;
        ItemValue = itemValue;
        ItemRaw = itemRaw;
    }

    public ParseItem(CommTestItem commTestItem, string itemName, string itemValue, string itemRaw)
    {
        CommTestItem = commTestItem;
        ItemName = itemName;
        ItemValue = itemValue;
        ItemRaw = itemRaw;
    }

    public ParseItem(string itemName, string itemValue, string itemRaw, int depth)
    {
        ItemName = itemName;
        ItemValue = itemValue;
        ItemRaw = itemRaw;
        Depth = depth;
    }

    public ParseItem()
    {
    }
}
