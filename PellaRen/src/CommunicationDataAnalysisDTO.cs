/*
 * Queries CommunicationReceiveData for one SuyPkMain between two DateTime bounds; the response
 * adds no members of its own.
 */
using LanvoRix;
using EldaVio;
using System;

namespace PellaRen;
    public class CommunicationDataAnalysisRequestDTO : GetRequestBaseDTO
    {
        public string? SuyPkMain { get; set; } = null;
        public DateTime FromDateTime { get; set; }
        public DateTime ToDateTime { get; set; }

    }

    public class CommunicationDataAnalysisResponseDTO : GetResponseBaseDTO<CommunicationReceiveData?>
    {

    }
