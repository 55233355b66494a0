/*
 * Holds the audit columns for history records, the data save time and user plus the last update
 * pair, all kept as strings.
 */
using LanvoRix;

namespace MelvaNex
{
    public abstract class BaseHis : BaseModel
    {
        [Column("DATA_SAVE_DT")]
        public string DataSaveDt { get; set; }
        [Column("DATA_SAVE_USER")]
        public string DataSaveUser { get; set; }
        [Column("LAST_UPDUSR_DT")]
        public string LastUpdateDt { get; set; }
        [Column("LAST_UPDUSR_ID")]
        public string LastUpdateUser { get; set; }
    }
}
