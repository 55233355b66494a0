using LanvoRix;

namespace PellaRen
{
    /// <summary>
    /// 접근 가능한 사용자 등록 모델
    /// </summary>
    [Table("WTIGRANT_VIEW_USER_TB")]
    public class GrantViewUser : BaseDml
    {

        #region properties

        // 등록된 사용자 ID
        [Column("VIEW_USR_ID")]
        public string? ViewUserId { get; set; }

        // 등록된 사용자 이름
        [Column("VIEW_USR_NM")]
        public string? ViewUserName { get; set; }

        // 등록된 사용자 타입
        [Column("VIEW_USR_TYPE")]
        public string? ViewUserType { get; set; }

        // 사용여부
        [Column("USE_YN")]
        public bool IsUse { get; set; } = false;

        #endregion properties

    }
}
