using LanvoRix;

namespace PellaRen
{
    /// <summary>
    /// AS 게시판 자동승인 설정 히스토리
    /// </summary>
    [Table("WTIHIS_AS_BOARD_AUTO_APPROVAL_SETTING_TB")]
    public class HisAsBoardAutoApprovalSetting : AsBoardAutoApprovalSetting
    {
        // 이력을 남긴 날짜(ex. 2025/03/01 )
        [Column("BASE_DT")]
        public string BaseDt { get; set; }

    }
}
