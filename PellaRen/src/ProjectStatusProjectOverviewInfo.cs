using LanvoRix;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    /// <summary>
    /// 프로젝트별 현황 개요 정보
    /// </summary>
    public class ProjectStatusProjectOverviewInfo
    {
        #region 프로퍼티
        /// <summary>
        /// 번호
        /// </summary>
        public int RowNumber { get; set; }
        /// <summary>
        /// 프로젝트 ID
        /// </summary>
        public int ProjectId { get; set; }
        /// <summary>
        /// 프로젝트 이름
        /// </summary>
        public string? ProjectName { get; set; }
        /// <summary>
        /// 프로젝트 상태
        /// </summary>
        public ProgressStatus ProjectStatus { get; set; }
        /// <summary>
        /// 계약일자
        /// </summary>
        public DateTime ContractDate { get; set; }
        /// <summary>
        /// 완료예정일자
        /// </summary>
        public DateTime CompleteDueDate { get; set; }
        /// <summary>
        /// 완료일자
        /// </summary>
        public DateTime CompleteDate { get; set; }
        /// <summary>
        /// 계약정보
        /// </summary>
        public string? ContractInfo { get; set; }
        /// <summary>
        /// 계약금액
        /// </summary>
        public double ContractPrice { get; set; }
        /// <summary>
        /// 계약대수
        /// </summary>
        public int ContractCnt { get; set; }
        /// <summary>
        /// 설치대수
        /// </summary>
        public int InstallCnt { get; set; }
        /// <summary>
        /// 설치대수 비율
        /// </summary>
        public double InstallPer { get; set; }
        /// <summary>
        /// 운영대수
        /// </summary>
        public int OperationCnt { get; set; }
        /// <summary>
        /// 운영대수 비율
        /// </summary>
        public double OperationPer { get; set; }
        /// <summary>
        /// 프로젝트 담당자
        /// </summary>
        public string? MngName { get; set; }
        /// <summary>
        /// 프로젝트 담당자 연락처
        /// </summary>
        public string? MngTelNo { get; set; }
        /// <summary>
        /// RM 유닛 제조사별 현황
        /// </summary>
        public IEnumerable<ItemStatusInfo> RmUnitVendorStatusList { get; set; } = Enumerable.Empty<ItemStatusInfo>();
        /// <summary>
        /// 통신사 프로토콜별 현황
        /// </summary>
        public IEnumerable<ItemStatusInfo> IspCommTypeStatusList { get; set; } = Enumerable.Empty<ItemStatusInfo>();
        /// <summary>
        /// 통신사 프로토콜 설치 현황
        /// </summary>
        public IEnumerable<ItemStatusInfo> ProtocolTypeStatusList { get; set; } = Enumerable.Empty<ItemStatusInfo>();
        /// <summary>
        /// 통신사 설치 현황
        /// </summary>
        public IEnumerable<ItemStatusInfo> CommStatusList { get; set; } = Enumerable.Empty<ItemStatusInfo>();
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
