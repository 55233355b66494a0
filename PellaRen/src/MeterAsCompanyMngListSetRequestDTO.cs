/*
 * Set request over string items that also carries a company id, which is 0 unless set.
 */
using EldaVio;

namespace PellaRen;

public class MeterAsCompanyMngListSetRequestDTO : SetRequestBaseDTO<string>
{
    public int MeterAsCompanyId { get; set; }
}
