/*
 * Maps a meter unit asset count row by model, meter type, GU number and half year. It also holds
 * unmapped model and GU definition objects and a computed half-year label.
 */
using LanvoRix;

namespace PellaRen
{
    [Table("WTIMETER_UNIT_ASSET_INFO_TB")]
    public class MeterUnitAssetInfo : BaseDml
    {
        [Column("METER_UNIT_ASSET_ID")]
        public int MeterUnitAssetId { get; set; }

        [Column("METER_UNIT_ASSET_KEY")]
        public string MeterUnitAssetKey { get; set; }

        [Column("METER_UNIT_ASSET_TYPE")]
        public MeterUnitAssetType MeterUnitAssetType { get; set; }

        [Column("MODEL_ID")]
        public int ModelId { get; set; }

        [Column("METER_TYPE")]
        public string MeterType { get; set; }

        [Column("METER_GU_NO")]
        public int MeterGuNo { get; set; }

        [Column("REGIST_DT")]
        public string RegistDt { get; set; }

        [Column("HALF_YEAR")]
        public int HalfYear { get; set; }

        [Column("CNT")]
        public int Cnt { get; set; }

        [Column("NOTE")]
        public string Note { get; set; }

        // Extension
        public ModelInfo ModelInfo { get; set; }

        public MeterGuDefine MeterGuDefine { get; set; }

        public string HalfYearName
        {
            // HalfYear packs the year times ten plus a half code. A value of 52 gives "5년 "
            // followed by (HalfYearType)2, and a code the enum lacks prints as its number.
            get => $"{HalfYear / 10}년 {(HalfYearType)(HalfYear % 10)}";
        }
    }
}
