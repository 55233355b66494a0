/*
 * Turns one row of project progress statistics into a display entry. Each static from overload
 * takes a row grouped by a different key (division, block, MeterMan, Emd and BEmd areas, MeterGu,
 * UpJong, durability, meter type) and fills only the identity fields for that key. It then calls
 * SetStatusCount, which copies the base counts and derives the remaining counts and percentages.
 * Every row type is passed in as HisProjectProgressStatusBase, so all overloads compute figures
 * the same way and differ only in labelling.
 */
using LanvoRix;

namespace PellaRen;

public class ProjectProgressStatusDetailInfo
{
    public ItemType ItemType { get; set; }

    public int ItemId { get; set; }
    public string ItemCode { get; set; }
    public string ItemName { get; set; }
    public int UpItemId { get; set; }
    public string UpItemName { get; set; }

    public int TotalSuyCnt { get; set; }

    public int TargetSuyCnt { get; set; }

    public double TargetSuyPer { get; set; }

    public int NoneTargetSuyCnt { get; set; }

    public double NoneTargetSuyPer { get; set; }

    public int InstalledSuyCnt { get; set; }

    public double InstalledSuyPer { get; set; }

    public int TotalSmartSuyCnt { get; set; }

    public int TotalNonSmartSuyCnt { get; set; }

    public int OperatingSuyCnt { get; set; }

    public int OperatingVideoSuyCnt { get; set; }

    public int InstallableSuyCnt { get; set; }

    public int NoneTargetSmartSuyCnt { get; set; }

    public int NoneTargetNonSmartSuyCnt { get; set; }

    public double BuildRate { get; set; }


    /// <summary>
    /// Called last by every from overload, after the identity fields. Percentages run 0 to 100 and
    /// fall back to 0 when the denominator is 0; the double cast avoids integer division. With a
    /// total of 200 and 150 targets: 75% target, 50 non-target at 25%; with 120 installed, 60%.
    /// </summary>
    private void SetStatusCount(HisProjectProgressStatusBase data)
    {
        TotalSuyCnt = data.TotalSuyCnt;
        TargetSuyCnt = data.TargetSuyCnt;
        TargetSuyPer = TotalSuyCnt > 0 ? (double)TargetSuyCnt / TotalSuyCnt * 100 : 0;
        NoneTargetSuyCnt = TotalSuyCnt - TargetSuyCnt;
        // The complement of TargetSuyPer, so the two sum to 100 whenever TotalSuyCnt is positive.
        NoneTargetSuyPer = TotalSuyCnt > 0 ? 100- TargetSuyPer : 0;

        InstalledSuyCnt = data.InstalledSuyCnt;
        InstalledSuyPer = TotalSuyCnt > 0 ?(double)InstalledSuyCnt/ TotalSuyCnt * 100 : 0;

        TotalSmartSuyCnt = data.TotalSmartSuyCnt;
        TotalNonSmartSuyCnt = TotalSuyCnt - TotalSmartSuyCnt;

        // Video installs are subtracted from installed, so OperatingSuyCnt excludes them: 120
        // installed with 20 video gives 100.
        OperatingVideoSuyCnt = data.InstalledVideoSuyCnt;
        OperatingSuyCnt = InstalledSuyCnt - OperatingVideoSuyCnt;

        InstallableSuyCnt = data.InstallableSuyCnt;

        // With 140 smart targets out of 180 smart units, 40 smart units are non-target, and the
        // other 10 of the 50 non-target are non-smart.
        NoneTargetSmartSuyCnt = TotalSmartSuyCnt - data.TargetSmartSuyCnt;
        NoneTargetNonSmartSuyCnt = NoneTargetSuyCnt - NoneTargetSmartSuyCnt;

        // Divides operating units by all smart units rather than by targets: 100 / 180 gives about
        // 55.6, and 0 when there are no smart units.
        BuildRate = TotalSmartSuyCnt > 0? (double)OperatingSuyCnt/TotalSmartSuyCnt * 100:0;
    }

    /// <summary>
    /// Division rows have a numeric key, so ItemType is ID and the division id and name go into
    /// ItemId and ItemName.
    /// </summary>
    public static ProjectProgressStatusDetailInfo from(HisProjectProgressStatusPerDivision data)
    {
        ProjectProgressStatusDetailInfo entry = new()
        {
            ItemType = ItemType.ID,
            ItemId = data.DivisionId,
            ItemName = data.DivisionName
        };
        entry.SetStatusCount(data);
        return entry;
    }

    public static ProjectProgressStatusDetailInfo from(HisProjectProgressStatusPerBlock data)
    {
        ProjectProgressStatusDetailInfo entry = new()
        {
            ItemType = ItemType.ID,
            ItemId = data.BlockId,
            ItemName = data.BlockName
        };
        entry.SetStatusCount(data);
        return entry;
    }

    public static ProjectProgressStatusDetailInfo from(HisProjectProgressStatusPerMeterMan data)
    {
        ProjectProgressStatusDetailInfo entry = new()
        {
            ItemType = ItemType.ID,
            ItemId = data.MeterManId,
            ItemName = data.MeterManDisplayName
        };
        entry.SetStatusCount(data);
        return entry;
    }

    /// <summary>
    /// Emd and BEmd rows also record the parent area in UpItemId and UpItemName, which the other
    /// overloads leave at their defaults.
    /// </summary>
    public static ProjectProgressStatusDetailInfo from(HisProjectProgressStatusPerEmd data)
    {
        ProjectProgressStatusDetailInfo entry = new()
        {
            ItemType = ItemType.ID,
            ItemId = data.LocGovId,
            ItemName = data.LocGovName,
            UpItemId = data.UpLocGovId,
            UpItemName = data.UpLocGovName
        };
        entry.SetStatusCount(data);
        return entry;
    }

    public static ProjectProgressStatusDetailInfo from(HisProjectProgressStatusPerBEmd data)
    {
        ProjectProgressStatusDetailInfo entry = new()
        {
            ItemType = ItemType.ID,
            ItemId = data.LocGovId,
            ItemName = data.LocGovName,
            UpItemId = data.UpLocGovId,
            UpItemName = data.UpLocGovName
        };
        entry.SetStatusCount(data);
        return entry;
    }

    public static ProjectProgressStatusDetailInfo from(HisProjectProgressStatusPerMeterGu data)
    {
        ProjectProgressStatusDetailInfo entry = new()
        {
            ItemType = ItemType.ID,
            ItemId = data.MeterGuNo,
            ItemName = data.MeterGuName,
        };
        entry.SetStatusCount(data);
        return entry;
    }

    /// <summary>
    /// Rows grouped by code use ItemCode and ItemType.Code, and leave ItemId at 0.
    /// </summary>
    public static ProjectProgressStatusDetailInfo from(HisProjectProgressStatusPerUpJong data)
    {
        ProjectProgressStatusDetailInfo entry = new()
        {
            ItemType = ItemType.Code,
            ItemCode = data.UpJongCode,
            ItemName = data.UpJongName,
        };
        entry.SetStatusCount(data);
        return entry;
    }

    /// <summary>
    /// Durability rows are keyed by an enum: its integer value becomes ItemId, its
    /// display-attribute name becomes ItemName, and ItemType is Enum.
    /// </summary>
    public static ProjectProgressStatusDetailInfo from(HisProjectProgressStatusPerMeterDurability data)
    {
        ProjectProgressStatusDetailInfo entry = new()
        {
            ItemType = ItemType.Enum,
            ItemId = (int)data.MeterDurability,
            ItemName = data.MeterDurability.GetDisplayAttributeInfo(DisplayAttrType.NAME),
        };
        entry.SetStatusCount(data);
        return entry;
    }

    public static ProjectProgressStatusDetailInfo from(HisProjectProgressStatusPerMeterType data)
    {
        ProjectProgressStatusDetailInfo entry = new()
        {
            ItemType = ItemType.Code,
            ItemCode = data.MeterTypeCode,
            ItemName = data.MeterTypeName,
        };
        entry.SetStatusCount(data);
        return entry;
    }
}
