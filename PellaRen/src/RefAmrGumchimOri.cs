/*
 * Table row in REF_AMR_GUMCHIM_ORI with text day, hour and FSuyNo columns and one double GumChim
 * value.
 */
using LanvoRix;

namespace PellaRen;

[Table("REF_AMR_GUMCHIM_ORI")]
public class RefAmrGumchimOri : BaseModel
{
    [Column("BASE_DAY")]
    public string BaseDay { get; set; }
    [Column("BASE_HOUR")]
    public string BaseHour { get; set; }
    [Column("F_SUY_NO")]
    public string FSuyNo { get; set; }
    [Column("GUMCHIM")]
    public double GumChim { get; set; }
}
