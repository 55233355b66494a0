/*
 * Maps a per-user favorites group in WTISUYONGGA_USR_FAVORITES_GROUP_TB, identified by both an int
 * id and a string key and owned through USR_SEQ_ID. SuyCnt has no Column attribute and is the only
 * Join property.
 */
using LanvoRix;

namespace PellaRen
{
    [Table("WTISUYONGGA_USR_FAVORITES_GROUP_TB")]
    public class SuyonggaUserFavoritesGroup : BaseDml
    {

        #region Feild
        [Column("FAVORITES_GROUP_ID")] public int FavoritesGroupId { get; set; }
        [Column("FAVORITES_GROUP_KEY")] public string FavoritesGroupKey { get; set; }
        [Column("FAVORITES_GROUP_NM")] public string FavoritesGroupName { get; set; }
        [Column("FAVORITES_GROUP_COLOR")] public string FavoritesGroupColor { get; set; }
        [Column("USR_SEQ_ID")] public int UserSeqId { get; set; }
        [Column("NOTE")] public string Note { get; set; }

        #endregion

        #region Join   
        public int SuyCnt { get; set; }

        #endregion

    }
}
