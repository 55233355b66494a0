using LanvoRix;

namespace PellaRen
{
    /// <summary>
    /// 지리 정보 서버 속성 인터페이스 맵
    /// </summary>
    [Table("WTIGIS_ATT_IF_MAP_TB")]
    public class GisAttIfMap : BaseDml
    {
        #region properties

        // 인터페이스 타입(1: 통합정보 참조, 2: 쿼리로 직접 참조)
        [Column("IF_TYPE")]
        public int Iftype { get; set; }

        // 지리정보 서버 속성 인터페이스 매핑 도메인(예시: WTIPIPE_TB)
        // DB 관련 쿼리 수행 시 Query문, 테이블 등으로 활용됨
        [Column("DOMAIN")]
        public string Domain { get; set; }

        // 지리정보 서버 속성 인터페이스 매핑 도메인 설명
        [Column("DOMAIN_DESC")]
        public string? DomainDesc { get; set; }

        // 지리정보 서버 속성 인터페이스 매핑 항목(예시: PIPE_AGE)
        // DB 관련 쿼리 수행 시 DataColumn으로 활용됨
        [Column("ITEM")]
        public string Item { get; set; }

        // 지리정보 서버 속성 인터페이스 매핑 항목 설명
        [Column("ITEM_DESC")]
        public string? ItemDesc { get; set; }

        // 참조 통합에 매핑하는 DB의 테이블의 항목 이름(예시: DL_PIPE_AGE)
        [Column("REF_IF")]
        public string RefIf { get; set; }

        // 모바일 사용 여부(0: 비활성, 1: 활성)
        // 바텀 시트 활성화 여부를 설정할 수 있다.
        [Column("IS_USE_MOBLE")]
        public int IsUseMobile { get; set; } = 0;

        #endregion properties
    }
}
