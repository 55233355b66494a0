/*
 * Maps WTIMETERMAN_INFO_TB rows through two classes. MeterManInfoBase holds the id, key, display
 * name, description, phone and division. MeterManInfo adds a code, a name, a use flag and an
 * unmapped division name.
 */
using LanvoRix;
using System.ComponentModel.DataAnnotations;

namespace PellaRen
{
    [Table("WTIMETERMAN_INFO_TB")]
    public class MeterManInfoBase: BaseDml
    {
        [Column("METERMAN_ID")]
        public int MeterManId { get; set; }

        [Column("METERMAN_KEY")]
        public string MeterManKey { get; set; }

        [Column("METERMAN_DISPLAY_NM")]
        public string MeterManDisplayName { get; set; }

        [Column("METERMAN_DESC")]
        public string MeterManDesc { get; set; }

        [Column("METERMAN_TEL_NO")]
        public string MeterManTelNo { get; set; }

        [Column("DIVISION_ID")]
        public int DivisionId { get; set; }

    }

    /// <summary>
    /// Bound to the same table as its base, and adds the code, name and use columns.
    /// </summary>
    [Table("WTIMETERMAN_INFO_TB")]
    public class MeterManInfo : MeterManInfoBase
    {
        [Column("METERMAN_CODE")]
        public string MeterManCode { get; set; }

        [Column("METERMAN_NM")]
        public string MeterManName { get; set; }

        [Column("USE_YN")]
        public bool IsUse { get; set; }

        // EXTENSION
        public string DivisionName { get; set; }
    }
}
