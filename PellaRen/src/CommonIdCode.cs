using LanvoRix;

namespace PellaRen
{
    /// <summary>
    /// ID 기반 공통코드
    /// </summary>
    [Table("WTICOMMON_ID_CODE_TB")]
    public class CommonIdCode : BaseModel
    {
        /// <summary>
        /// (일반)인덱스 식별자
        /// </summary>
        [Column("MST_INDEX")]
        public string MstIndex { get; set; }

        /// <summary>
        /// ID 공통코드 INDEX
        /// </summary>
        [Column("MST_ID")]
        public int MstId { get; set; }

        /// <summary>
        /// 공통코드 인덱스
        /// </summary>
        [Column("MST_CODE")]
        public string MstCode { get; set; }

        /// <summary>
        /// 명칭
        /// </summary>
        [Column("MST_NM")]
        public string MstName { get; set; }

        /// <summary>
        /// 수정 가능 여부
        /// </summary>
        [Column("READ_ONLY_YN")]
        public bool IsReadOnly { get; set; }

        /// <summary>
        /// 최종 변경일시
        /// </summary>
        [Column("LAST_UPDUSR_DT")]
        public string LastUpdateDt { get; set; }
    }
}
