/*
 * Request for install status details around CenterX and CenterY within one project and company
 * mapping. BuildStatusList starts empty and can hold several statuses.
 */
using LanvoRix;
using EldaVio;
using FenteTro;
using System.Collections.Generic;

namespace PellaRen
{
    public class MobileRemoteProjectInstallStatusDetailAroundRequestDTO : GetRequestBaseDTO
    {
        public int ProjectCompanyMapId { get; set; }

        public bool IsAllocatedTask { get; set; }

        public List<BuildStatus> BuildStatusList { get; set; } = new List<BuildStatus>();

        public decimal CenterX { get; set; }

        public decimal CenterY { get; set; }
    }
}
