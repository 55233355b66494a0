/*
 * Models one auto-approval setting that ties a project ID and an A/S company ID to an approval
 * status, with BaseDml audit columns.
 */
using LanvoRix;

namespace PellaRen
{
    /// <summary>
    /// A/S 접수 자동승인 설정
    /// </summary>
    [Table("WTIAS_BOARD_AUTO_APPROVAL_SETTING_TB")]
    public class AsBoardAutoApprovalSetting : BaseDml
    {
        [Column("AUTO_APPROVAL_SETTING_KEY")]
        public string? AutoApprovalSettingKey { get; set; }

        [Column("PROJECT_ID")]
        public int ProjectId { get; set; }

        [Column("AS_COMPANY_ID")]
        public int AsCompanyId { get; set; }

        [Column("APPROVAL_STTUS")]
        public ApprovalStatus ApprovalStatus { get; set; }

        /// <summary>
        /// This property and the three below declare no Column name, unlike the four above.
        /// </summary>
        public string? ProjectName { get; set; }
        public string? AsCompanyName { get; set; }
        public ProjectSearchType ProjectSearchType { get; set; }
        public string? ContractStartDt { get; set; }
    }
}
