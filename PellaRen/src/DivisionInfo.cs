using LanvoRix;

namespace PellaRen
{
    /// <summary>
    /// 지역 정보
    /// </summary>
    [Table("WTIDIVISION_INFO_TB")]
    public class DivisionInfo : BaseDml
    {
        #region properties

        // 지역정보 고유 ID
        [Column("DIVISION_ID")]
        public int DivisionId { get; set; }

        // 지역정보 키
        [Column("DIVISION_KEY")]
        public string DivisionKey { get; set; }

        // 지역 이름
        [Column("DIVISION_NM")]
        public string DivisionName { get; set; }

        // 지역 설명
        [Column("DIVISION_DESC")]
        public string DivisionDesc { get; set; }

        // 공지사항/민원게시판(지역별 수행사)의 게시판의 수행사(WTUT) 코드
        // 동일한 코드 체계로 게시판에서 사용함
        [Column("WTUT_CODE")]
        public string WTutCode { get; set; }

        // 주소
        [Column("ADDRESS")]
        public string Address { get; set; }

        // 역할 설명
        [Column("ROLE_DESC")]
        public string RoleDesc { get; set; }

        // 담당 부서
        [Column("MNG_DEPARTMENT")]
        public string MngDepartment { get; set; }

        // 담당자명
        [Column("MNG_NM")]
        public string MngName { get; set; }

        // 담당 부서 연락처
        [Column("MNG_TEL_NO")]
        public string MngTelNo { get; set; }

        // 담당자 연락처
        [Column("MNG_PHONE_NO")]
        public string MngPhoneNo { get; set; }

        // 비고
        [Column("NOTE")]
        public string Note { get; set; }

        // 사용여부
        [Column("USE_YN")]
        public bool IsUse { get; set; }
      
        #endregion properties
    }

    /// <summary>
    /// WTIDIVISION_INFO_TB를 사용하는 지역 정보 확장 모델(화면 표시용 객체 포함)
    /// </summary>
    /// <remarks>DivisionInfo를 상속받아 사용</remarks>
    [Table("WTIDIVISION_INFO_TB")]
    public class DivisionInfoExtension: DivisionInfo
    {

        #region extension - division count

        // 지역 통합 계량원 수
        [Column("METERMAN_CNT")]
        public int MeterManCnt { get; set; } = 0;

        // 지역 통합 계량원 전체 수
        [Column("METERMAN_TOTAL_CNT")]
        public int MeterManTotalCnt { get; set; } = 0;

        // 지역 용수기 수
        [Column("BLOCK_CNT")]
        public int BlockCnt { get; set; } = 0;

        // 지역 용수기 전체 수
        [Column("BLOCK_TOTAL_CNT")]
        public int BlockTotalCnt { get; set; } = 0;

        // 지역 Emd 수
        [Column("EMD_CNT")]
        public int EmdCnt { get; set; } = 0;

        // 지역 Emd 전체 수
        [Column("EMD_TOTAL_CNT")]
        public int EmdTotalCnt { get; set; } = 0;

        // 지역 B-Emd 수
        [Column("B_EMD_CNT")]
        public int BEmdCnt { get; set; } = 0;

        // 지역 B-Emd 전체 수
        [Column("B_EMD_TOTAL_CNT")]
        public int BEmdTotalCnt { get; set; } = 0;

        #endregion extension - division count
    }
}
