/*
 * Carries the four division-related lists of the detail response, MeterManInfo, BlockInfo, EmdList
 * and BEmdList, without any DivisionInfo. Each list starts empty.
 */
using System.Collections.Generic;

namespace PellaRen
{
    public class DivisionInfoStatusResponseDTO
    {
        public List<MeterManInfo> MeterManInfoList { get; set; } = new List<MeterManInfo>();
        public List<BlockInfo> BlockInfoList { get; set; } = new List<BlockInfo>();
        public List<LocGovCodeInfo> EmdList { get; set; } = new List<LocGovCodeInfo>();
        public List<LocGovCodeInfo> BEmdList { get; set; } = new List<LocGovCodeInfo>();
        public DivisionInfoStatusResponseDTO()
        {
        }
    }
}
