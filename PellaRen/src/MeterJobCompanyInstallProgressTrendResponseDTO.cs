/*
 * Response for one project company that carries the install progress trend rows of type
 * InstallProgressMeterTrend through its base type. Alongside the rows it holds the project, its
 * company map, two CompanyInfo records, and summary counts, percentages and minimum/maximum
 * figures.
 */
using EldaVio;
using FenteTro;

namespace PellaRen
{
    public class MeterJobCompanyInstallProgressTrendResponseDTO : GetResponseBaseDTO<InstallProgressMeterTrend>
    {
        public HisProject HisProject { get; set; }
        public HisProjectCompanyMap HisProjectCompanyMap { get; set; }        
        public CompanyInfo ConsCompanyInfo { get; set; }
        public CompanyInfo ManuCompanyInfo { get; set; }
        #region new changes
       /// <summary>
       /// Computed rather than stored: it reads SuyCnt from the company map and falls back to 0
       /// when HisProjectCompanyMap is null. A response built before the map is assigned reports 0
       /// instead of throwing; with SuyCnt 120 it reports 120.
       /// </summary>
       public int ContractCnt => HisProjectCompanyMap?.SuyCnt ?? 0;
        public int CompleteJobCnt { get; set; }
        public double CompleteJobPer { get; set; }
        public int ImPossibleJobCnt { get; set; } // 교체불가 건수 
        public double ImPossibleJobPer { get; set; }
        public int StackedJobCnt { get; set; } // 누적 진행 건수
        public int StackedHeadCnt { get; set; } // 누적 진행 세대수
        public int StackedUniqueHeadCnt { get; set; }
        public int AvgJobCnt { get; set; }
        public int MaxJobCnt { get; set; }
        /// <summary>
        /// The dates of the extremes are held as strings, not DateTime.
        /// </summary>
        public string MaxJobDt { get; set; }
        public int MinJobCnt { get; set; }
        public string MinJobDt { get; set; }
        public int AvgHeadCnt { get; set; } // 1일 평균 세대수
        public int MaxHeadCnt { get; set; } // 최대 세대수
        public string MaxHeadDt { get; set; }
        public int MinHeadCnt { get; set; } // 최소 세대수
        public string MinHeadDt { get; set; }
        #endregion
    }
}
