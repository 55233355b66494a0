/*
 * A plain class with no base type that returns an RmUnitKey with company, display, communication,
 * protocol and ImeiUuid details, plus an ErrorDetails object that is null unless set.
 */
using LanvoRix;

namespace PellaRen;

public class MobileRemoteProjectRmUnitInstallSearchInfoResponseDTO
{
    public string RmUnitKey { get; set; }

    public int CompanyId { get; set; }

    public string AffiliationAuthenticationCode { get; set; }

    public string CompanyName { get; set; }
    
    public DisplayType DisplayType { get; set; }
    
    public IspCommType IspCommType { get; set; }
    
    public ProtocolType ProtocolType { get; set; }
    
    public string ImeiUuid { get; set; }
    
    public RmUnitInstallSearchErrorDetails ErrorDetails { get; set; }
}
