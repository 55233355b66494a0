using LanvoRix;

namespace PellaRen
{
    /// <summary>
    /// 검침상태 일자별 발송 이력
    /// </summary>
    [Table("WTV01DD_TAX_GUMCHIM_SEND_TORVETOR")]
    public class TorvetorHisDailyGumChimSendExtension : TorvetorExtGumChimExtension
    {
        /// <summary>
        /// 기준 일자
        /// </summary>
        [Column("BASE_DAY")]
        public string? BaseDay { get; set; }

        /// <summary>
        /// These columns are added by the send-history table on top of the inherited reading
        /// columns.
        /// </summary>
        [Column("SUY_PK_MAIN")]
        public string? SuyPkMain { get; set; }

        [Column("SUY_PK_RM")]
        public string? SuyPkRm { get; set; }

        /// <summary>
        /// The day value is stored as an int.
        /// </summary>
        [Column("TAX_GUMCHIM_IL")]
        public int TaxGumChimIl { get; set; }

        /// <summary>
        /// 발송 상태값
        /// </summary>
        [Column("TAX_GUMCHIM_SEND_STTUS")]
        public TaxGumChimSendStatus TaxGumChimSendStatus { get; set; }

        /// <summary>
        /// 발송 상태 메시지
        /// </summary>
        [Column("TAX_GUMCHIM_SEND_MSG")]
        public string? TaxGumChimSendMsg { get; set; }

        /// <summary>
        /// 검침상태 오류/정상 상태값
        /// </summary>
        [Column("TAX_GUMCHIM_ABNORMAL_STTUS")]
        public TaxGumChimAbnormalStatus TaxGumChimAbnormalStatus { get; set; }

        /// <summary>
        /// 발송 구분
        /// </summary>
        [Column("TAX_GUMCHIM_SEND_TYPE")]
        public TaxGumChimSendType TaxGumChimSendType { get; set; }

        /// <summary>
        /// 검침 데이터의 저장 일자
        /// </summary>
        [Column("DATA_SAVE_DT")]
        public string? DataSaveDt { get; set; }

        /// <summary>
        /// 검침 데이터의 저장 사용자
        /// </summary>
        [Column("DATA_SAVE_USER")]
        public string? DataSaveUser { get; set; }

        /// <summary>
        /// 최종 수정일시
        /// </summary>
        [Column("LAST_UPDUSR_DT")]
        public string? LastUpdateDt { get; set; }

        /// <summary>
        /// 최종 수정 UserID
        /// </summary>
        [Column("LAST_UPDUSR_ID")]
        public string? LastUpdateUser { get; set; }
    }
}
