/*
 * Adds only a ProjectId to GetRequestBaseDTO.
 */
using EldaVio;

namespace PellaRen;

public class ProjectStatusDetailPerCompanyRequestDTO : GetRequestBaseDTO
{

    public int ProjectId { get; set; }
}
