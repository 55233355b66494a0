/*
 * Returns one DivisionInfo with four related lists: MeterManInfo, BlockInfo, and two
 * LocGovCodeInfo lists named EmdList and BEmdList. Every list starts empty, so readers of a fresh
 * instance can iterate them without a null check.
 */
using System.Collections.Generic;

namespace PellaRen
{
    public class DivisionInfoResponseDTO
    {
        public DivisionInfo DivisionInfo { get; set; }
        public List<MeterManInfo> MeterManInfoList { get; set; } = new List<MeterManInfo>();
        public List<BlockInfo> BlockInfoList { get; set; } = new List<BlockInfo>();
        public List<LocGovCodeInfo> EmdList { get; set; } = new List<LocGovCodeInfo>();
        public List<LocGovCodeInfo> BEmdList { get; set; } = new List<LocGovCodeInfo>();
        public DivisionInfoResponseDTO()
        {
        }
    }
}
