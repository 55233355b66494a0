/*
 * Holds the audit columns for registration and last update, all kept as strings, for record types
 * that derive from it.
 */
using LanvoRix;

namespace MelvaNex
{
    public abstract class BaseDml : BaseModel
    {
        [Column("REGISTER_DT")]
        public string RegisterDt { get; set; }
        [Column("REGISTER_USER")]
        public string RegisterUser { get; set; }
        [Column("LAST_UPDUSR_DT")]
        public string LastUpdateDt { get; set; }
        [Column("LAST_UPDUSR_ID")]
        public string LastUpdateUser { get; set; }
    }
}
