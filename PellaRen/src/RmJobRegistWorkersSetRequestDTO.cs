/*
 * Registers workers to an Rm job, scoped by project and project-company map, with a worker type
 * and a reason.
 */
using LanvoRix;
using EldaVio;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    public class RmJobRegistWorkersSetRequestDTO:SetRequestBaseDTO<String>
    {
        public int       ProjectId                  { get; set; }
        public int       ProjectCompanyMapId        { get; set; }
        public int       WorkerProjectCompanyMapId  { get; set; }
        public RmWorkerType WorkerType               { get; set; }
        public string    ReqReason                  { get; set; }
        /// <summary>
        /// Starts as an empty sequence, so an unset list sends zero worker ids rather than null.
        /// </summary>
        public IEnumerable<int>   WorkerIdList      { get; set; } = Enumerable.Empty<int>();
    }
}
