/*
 * Adds a ProjectId and a ProjectCompanyMapId to GetRequestBaseDTO.
 */
using EldaVio;

namespace PellaRen;

public class ProjectContentRequestDTO : GetRequestBaseDTO
{
    public int  ProjectId { get; set; }

    public int ProjectCompanyMapId { get; set; }
}
