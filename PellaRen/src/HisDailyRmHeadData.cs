/*
 * Daily head-data row keyed by base day, linking a project-company map id and a user sequence id
 * with an optional free-text note.
 */
using LanvoRix;

namespace PellaRen
{
    [Table("WTV01DD_RM_HEAD_DATA_YYYY")]
    public class HisDailyRmHeadData : BaseHis
    {
        [Column("BASE_DAY")]
        public string BaseDay { get; set; } = null!;
        [Column("PROJECT_COMPANY_MAP_ID")]
        public int ProjectCompanyMapId { get; set; }

        [Column("USR_SEQ_ID")]
        public int UserSeqId { get; set; }
        [Column("NOTE")]
        public string? Note { get; set; }
    }
}
