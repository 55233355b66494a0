/*
 * Maps one WTISUYONGGA_RM_PROHIBIT_TB row: a SUY_PK_MAIN key with an RmProhibitFlag value and a
 * free-text reason, with an empty Join region.
 */
using LanvoRix;

namespace PellaRen
{
    [Table("WTISUYONGGA_RM_PROHIBIT_TB")]
    public class SuyonggaRmProhibit : BaseDml
    {

        #region Feild
        [Column("SUY_PK_MAIN")] public string SuyPkMain { get; set; }
        [Column("RM_PROHIBIT_FLAG")] public RmProhibitFlag RmProhibitFlag { get; set; }
        [Column("REASON")] public string Reason { get; set; }

        #endregion

        #region Join   


        #endregion

    }
}
