using EldaVio;

namespace PellaRen
{
    /// <summary>
    /// Lists the favourite groups of one user.
    /// </summary>
    public class SuyonggaUserFavoritesGroupListRequestDTO : GetRequestBaseDTO
    {
        /// <summary>
        /// 일반적으로 Ctx를 사용할 떄 User.SeqId 사용하기
        /// </summary>
        public int UserSeqId { get; set; }
    }
}
