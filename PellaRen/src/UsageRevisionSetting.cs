/*
 * Maps per-meter-group limits (a meter value range, a usage range and an over-usage value) from
 * one table. UsageRevisionSettingModel inherits every column and adds MODEL_ID under its own table
 * name.
 */
using EldaVio;

using LanvoRix;

namespace PellaRen
{
    [Table("WTIUSAGE_REVISION_SETTING_TB")]
    public class UsageRevisionSetting : BaseDml
    {
        [Column("METER_GU_NO")]
        public int MeterGuNo { get; set; }
        [Column("MAX_METER_VALUE")]
        public double MaxMeterValue { get; set; }
        [Column("MIN_METER_VALUE")]
        public double MinMeterValue { get; set; }
        [Column("MAX_USAGE_VALUE")]
        public double MaxUsageValue { get; set; }
        [Column("MIN_USAGE_VALUE")]
        public double MinUsageValue { get; set; }
        [Column("OVER_USAGE_VALUE")]
        public double OverUsageValue { get; set; }
        [Column("NOTE")]
        public string Note { get; set; }
    }

    /// <summary>
    /// Inherits all base columns, so each model row repeats the full set of limit columns plus its
    /// model id.
    /// </summary>
    [Table("WTIUSAGE_REVISION_SETTING_MODEL_TB")]
    public class UsageRevisionSettingModel : UsageRevisionSetting
    {
        [Column("MODEL_ID")]
        public int ModelId { get; set; }
    }
}
