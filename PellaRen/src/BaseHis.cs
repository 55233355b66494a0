/*
 * Abstract base for history rows. It adds nullable string audit columns for data save and last
 * update on top of BaseModel's change tracking and cloning.
 */
using LanvoRix;

namespace PellaRen
{
    public abstract class BaseHis : BaseModel
    {

        [Column("DATA_SAVE_DT")]
        public string? DataSaveDt { get; set; }

        [Column("DATA_SAVE_USER")]
        public string? DataSaveUser { get; set; }

        [Column("LAST_UPDUSR_DT")]
        public string? LastUpdateDt { get; set; }

        [Column("LAST_UPDUSR_ID")]
        public string? LastUpdateUser { get; set; }
    }
}
