/*
 * Maps a meter GU definition row: a From/To range with a number, name, code, big type and note.
 */
using LanvoRix;

namespace PellaRen
{
    [Table("WTIMETER_GU_DEFINE_TB")]
    public class MeterGuDefine : BaseDml
    {
        [Column("METER_GU_FROM")]
        public int MeterGuFrom { get; set; }

        [Column("METER_GU_TO")]
        public int MeterGuTo { get; set; }

        /// <summary>
        /// Same column name as MeterGuNo on MeterUnitAssetInfo.
        /// </summary>
        [Column("METER_GU_NO")]
        public int MeterGuNo { get; set; }

        [Column("METER_GU_NM")]
        public string MeterGuName { get; set; }

        [Column("METER_GU_BIG_TYPE")]
        public MeterGuBigType MeterGuBigType { get; set; }

        [Column("NOTE")]
        public string Note { get; set; }

        [Column("METER_GU_CODE")]
        public string MeterGuCode { get; set; }
    }
}
