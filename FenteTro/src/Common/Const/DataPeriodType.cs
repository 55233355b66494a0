namespace FenteTro.Common.Const
{
    /// <summary>
    /// The values are not consecutive, so any stored value must match these numbers exactly.
    /// </summary>
    public enum DataPeriodType
    {
        RealTime = 0,
        Minute = 11,
        Hour = 21,
        Day = 31,
        Week = 41,
        Month = 51,
        Quarter = 61,
        Year = 71
    }
}
