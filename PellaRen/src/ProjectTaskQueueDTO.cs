/*
 * Queries ProjectTaskQueue items for one project and company map within a DateTime span.
 */
using LanvoRix;
using EldaVio;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen;
public class ProjectTaskQueueRequestDTO : GetRequestBaseDTO
{
    public DateTime FromDateTime { get; set; }
    public DateTime ToDateTime { get; set; }
    public int ProjectId { get; set; }
    public int ProjectCompanyMapId { get; set; }
    /// <summary>
    /// The type and status lists both default to empty sequences, not null, and their element types
    /// are non-nullable.
    /// </summary>
    public IEnumerable<ProjectTaskType> TaskTypeList { get; set; } = Enumerable.Empty<ProjectTaskType>();
    public IEnumerable<ProjectTaskStatus> TaskStatusList { get; set; } = Enumerable.Empty<ProjectTaskStatus>();
}

public class ProjectTaskQueueResponseDTO : GetResponseBaseDTO<ProjectTaskQueue?>
{
}
