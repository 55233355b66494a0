/*
 * Record for table WTIABNOMAL_SUYONGGA_TB that pairs an int id with an abnormal use type and an
 * abnormal status.
 */
using LanvoRix;

namespace PellaRen;

[Table("WTIABNOMAL_SUYONGGA_TB")]
public class AbnormalSuyongga: BaseDml
{
    [Column("ABNOMAL_SUY_ID")]
    public int AbnormalSuyId { get; set; }
    
    [Column("ABNOMAL_TYPE")]
    public AbnormalUsedType AbnormalType { get; set; }

    [Column("ABNOMAL_STTUS")]
    public AbnormalStatus AbnormalStatus { get; set; }
}
