/*
 * Maps one favorites entry that links a SUY_PK_MAIN value to a user, and to a group through
 * FAVORITES_GROUP_ID, which is the group's int id rather than its string key.
 */
using LanvoRix;

namespace PellaRen
{
    [Table("WTISUYONGGA_USR_FAVORITES_MAP_TB")]
    public class SuyonggaUserFavoritesMap : BaseDml
    {
        #region Feild
        [Column("SUY_PK_MAIN")] public string SuyPkMain { get; set; }
        [Column("USR_SEQ_ID")] public int UserSeqId { get; set; }
        [Column("FAVORITES_GROUP_ID")] public int FavoritesGroupId { get; set; }
        [Column("NOTE")] public string Note { get; set; }

        #endregion

        #region Join   
        public string FavoritesGroupName { get; set; }  
        public TargetInfo TargetInfo { get; set; }

        #endregion

    }
}
