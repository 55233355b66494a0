/*
 * Extends BlockInfoBase on the same table with a block step, three codes, a name, a fixed loss and
 * a division ID.
 */
using LanvoRix;

namespace PellaRen
{
    [Table("WTIREF_BLOCK_INFO_TB")]
    public class BlockInfo : BlockInfoBase
    {
        [Column("BLOCK_STEP")]
        public BlockStep BlockStep { get; set; }

        /// <summary>
        /// Block1Code to Block3Code are nullable, so any of them may be left unset.
        /// </summary>
        [Column("BLK_CD1")]
        public string? Block1Code { get; set; }

        [Column("BLK_CD2")]
        public string? Block2Code { get; set; }

        [Column("BLK_CD3")]
        public string? Block3Code { get; set; }

        [Column("BLOCK_NM")]
        public string? BlockName { get; set; }

        [Column("FIXED_LOSS")]
        public double FixedLoss { get; set; }

        [Column("DIVISION_ID")]
        public int DivisionId { get; set; }

        /// <summary>
        /// Declares no column name, unlike the properties above.
        /// </summary>
        public string? DivisionName { get; set; }
    }
}
