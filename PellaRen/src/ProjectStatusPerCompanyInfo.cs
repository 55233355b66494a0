using LanvoRix;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    /// <summary>
    /// 프로젝트 통신사>계약사 현황 조회 결과 정보
    /// </summary>
    public class ProjectStatusPerCompanyInfo : TargetInfo
    {
        #region 프로퍼티
        /// <summary>
        /// 계약대수
        /// </summary>
        public int ContractCnt => this.HisProjectCompanyMap?.SuyCnt ?? 0;
        /// <summary>
        /// 계약대수 비율
        /// </summary>
        public double ContractPer { get; set; }
        /// <summary>
        /// 설치 대수
        /// </summary>
        public int InstallCnt { get; set; }
        /// <summary>
        /// 설치 대수 비율
        /// </summary>
        public double InstallPer { get; set; }
        /// <summary>
        /// 운용 대수
        /// </summary>
        public int OperationCnt { get; set; }
        /// <summary>
        /// 운용 대수 비율
        /// </summary>
        public double OperationPer { get; set; }
        /// <summary>
        /// 철거(작업의뢰)
        /// </summary>
        public int ClusureJobCnt { get; set; }
        /// <summary>
        /// 교체(작업의뢰)
        /// </summary>
        public int ReplaceJobCnt { get; set; }
        /// <summary>
        /// 신규(작업의뢰)
        /// </summary>
        public int NewJobCnt { get; set; }
        /// <summary>
        /// 통신사 프로토콜별 설치 현황
        /// </summary>
        public IEnumerable<ItemStatusInfo> IspCommTypeInstallStatusList { get; set; } = Enumerable.Empty<ItemStatusInfo>();
        /// <summary>
        /// 통신사 프로토콜별 운영 현황
        /// </summary>
        public IEnumerable<ItemStatusInfo> IspCommTypeOperationStatusList { get; set; } = Enumerable.Empty<ItemStatusInfo>();
        #endregion
    }
}
