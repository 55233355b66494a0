/*
 * Holds the block identity columns (ID, key, display name, description and type) that BlockInfo
 * builds on, plus BaseDml audit columns.
 */
using LanvoRix;

namespace PellaRen
{
    [Table("WTIREF_BLOCK_INFO_TB")]
    public class BlockInfoBase : BaseDml
    {
        [Column("BLOCK_ID")]
        public int BlockId { get; set; }

        [Column("BLOCK_KEY")]
        public string? BlockKey { get; set; }

        [Column("BLOCK_DISPLAY_NM")]
        public string? BlockDisplayName { get; set; }

        [Column("BLOCK_DESC")]
        public string? BlockDesc { get; set; }

        [Column("BLOCK_TYPE")]
        public BlockType BlockType { get; set; }
    }
}
