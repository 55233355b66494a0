/*
 * Adds PC and mobile menu counts, a user count and a user list to AuthorityInfo on the same table.
 */
using LanvoRix;

namespace PellaRen
{
    [Table("WTIAUTHORITY_INFO_TB")]
    public class AuthorityInfoExtension : AuthorityInfo
    {
        [Column("PC_MENU_CNT")]
        public int PcMenuCnt { get; set; }

        [Column("MOBILE_MENU_CNT")]
        public int MobileMenuCnt { get; set; }

        [Column("USR_CNT")]
        public int UserCnt { get; set; } = default;

        /// <summary>
        /// Starts as an empty list, never null, and declares no column name.
        /// </summary>
        public List<UserInfo> UserInfoList { get; set; } = new List<UserInfo>();
    }
}
