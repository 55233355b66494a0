using System.ComponentModel.DataAnnotations.Schema;

namespace PellaRen
{
    /// <summary>
    /// RM 유닛 계약 만료 정보
    /// </summary>
    public class RmContractExpireInfo
    {
        /// <summary>
        /// 업로드 정보
        /// </summary>
        public RmUnitUploadInfo RmUnitUploadInfo { get; set; }

        /// <summary>
        /// 계약종료일
        /// </summary>
        public string ContractEndDt => this.RmUnitUploadInfo?.ContractEndDt ?? string.Empty;

        /// <summary>
        /// 계약종료 대수
        /// </summary>
        public int RmCount => this.RmUnitUploadInfo?.RowCount ?? 0;

        /// <summary>
        /// 통신 요금
        /// </summary>
        public CommCharge CommCharge { get; set;}

        /// <summary>
        /// 업체 구분
        /// </summary>
        public CompanyType CompanyType { get; set; }
    }
}
