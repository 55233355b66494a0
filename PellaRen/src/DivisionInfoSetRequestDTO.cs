/*
 * Saves one DivisionInfo through the single-item set base, along with the same four related lists
 * the detail response returns. Each list starts empty rather than null.
 */
using EldaVio;
using System.Collections.Generic;

namespace PellaRen
{
    public class DivisionInfoSetRequestDTO : SetRequestSingleBaseDto<DivisionInfo>
    {
        public List<MeterManInfo> MeterManInfoList { get; set; } = new List<MeterManInfo>();
        public List<BlockInfo> BlockInfoList { get; set; } = new List<BlockInfo>();
        public List<LocGovCodeInfo> EmdList { get; set; } = new List<LocGovCodeInfo>();
        public List<LocGovCodeInfo> BEmdList { get; set; } = new List<LocGovCodeInfo>();
        public DivisionInfoSetRequestDTO()
        {
        }
    }
}
