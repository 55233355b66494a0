/*
 * Asks for the Rm job status of one worker, chosen by project, project-company map, RmWorkerType
 * and WorkerId, over a FromDateTime to ToDateTime range with ReqDateType sent alongside.
 */
using LanvoRix;
using EldaVio;
using System;

namespace PellaRen
{
    public class RmJobStatusPerWorkersListRequestDTO : GetRequestBaseDTO
    {
        public int           ProjectId           { get; set; }
        public int           ProjectCompanyMapId { get; set; }
        public RmWorkerType  RmWorkerType        { get; set; }
        public int           WorkerId            { get; set; }
        public ReqDateType   ReqDateType          { get; set; }
        public DateTime      FromDateTime        { get; set; }
        public DateTime      ToDateTime          { get; set; }
    }
}
