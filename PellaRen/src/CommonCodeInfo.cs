/*
 * Models one common code entry: master index, code, name, note, inner management code, type,
 * display name and a read-only flag, plus BaseDml audit columns.
 */
using LanvoRix;

namespace PellaRen
{
    [Table("WTICOMMON_CODE_TB")]
    public class CommonCodeInfo : BaseDml
    {
        /// <summary>
        /// These string properties are nullable, so the null! initialiser changes nothing at run
        /// time and each starts as null.
        /// </summary>
        [Column("MST_INDEX")]
        public string? MstIndex { get; set; } = null!;

        [Column("MST_CODE")]
        public string? MstCode { get; set; } = null!;

        [Column("MST_NM")]
        public string? MstName { get; set; } = null!;

        [Column("MST_NOTE")]
        public string? MstNote { get; set; } = null!;

        [Column("MST_INNER_MNG_CODE")]
        public string? MstInnerMngCode { get; set; } = null!;

        [Column("MST_TYPE")]
        public MstType MstType { get; set; }

        [Column("DISPLAY_NM")]
        public string? MstDisplayName { get; set; } = null!;

        /// <summary>
        /// Readonly 여부
        /// </summary>
        [Column("READ_ONLY_YN")]
        public bool IsReadOnly { get; set; }
    }
}
