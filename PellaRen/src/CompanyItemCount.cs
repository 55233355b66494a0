/*
 * Extends ItemCount with a company id read from the COMPANY_ID column.
 */
using LanvoRix;

namespace PellaRen
{
    public class CompanyItemCount : ItemCount
    {

        [LanvoRix.Column("COMPANY_ID")]
        public int CompanyId { get; set; }
    }
}
