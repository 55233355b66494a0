/*
 * Adds a HisProject to GetResponseBaseDTO<ProjectStatusPerCompanyInfo> and nothing else.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen;

public class ProjectStatusDetailPerCompanyResponseDTO : GetResponseBaseDTO<ProjectStatusPerCompanyInfo>
{
    public HisProject HisProject { get; set; }



    
}
