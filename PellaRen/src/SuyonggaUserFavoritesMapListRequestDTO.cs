using EldaVio;

namespace PellaRen
{
    /// <summary>
    /// Lists the favourites of one user within one group.
    /// </summary>
    public class SuyonggaUserFavoritesMapListRequestDTO : GetRequestBaseDTO
    {
        /// <summary>
        /// 일반적으로 Ctx를 사용할 떄 User.SeqId 사용하기
        /// </summary>
        public int UserSeqId { get; set; }
        /// <summary>
        /// Selects the group whose favourites are listed.
        /// </summary>
        public int FavoritesGroupId { get; set; }
    }
}
