/*
 * Extends HisProject with meter job counts; ContractCnt returns the inherited SuyCnt.
 */
using EldaVio;

namespace PellaRen
{
    public class ProjectStatusForMeterJob : HisProject
    {
        public int ContractCnt => this is null ? 0 : SuyCnt;
        public int ClusureJobCnt { get; set; }
        public int ReplaceJobCnt { get; set; }
    }
}
