using LanvoRix;

namespace PellaRen
{
    /// <summary>
    /// 지리 정보 레이어 맵
    /// </summary>
    [Table("WTIGIS_LAYER_MAP_TB")]
    public class GisLayerMap : BaseDml
    {
        #region properties

        // 매핑하는 레이어 key(ex. WCManhole, WSValve...)
        [Column("BASE_LAYER_KEY")]
        public string BaseLayerKey { get; set; }

        // 매핑 하는 속성 key(ex. WCManhole, WSValve...)
        [Column("BASE_ATT_KEY")]
        public string BaseAttKey { get; set; }

        // 매핑할 대상 레이어 이름
        [Column("TARGET_LAYER_NM")]
        public string TargetLayerName { get; set; }

        // 매핑할 대상 속성 이름
        [Column("TARGET_ATT_NM")]
        public string TargetAttName { get; set; }

        // 매핑 타입(완전히 매핑하거나 조건에 맞는 경우만 매핑)
        [Column("MAPPING_TYPE")]
        public GisMappingType MappingType { get; set; }

        // 레이어에 보여지는 UI 상의 이름(ex. 맨홀, 제수변, 수압계 등...)
        [Column("DISPLAY_NM")]
        public string DisplayName { get; set; }

        // 매핑 대상 속성 테이블의 도형 타입(MultiPolygon, Point, Linestring)
        [Column("SHAPE_TYPE")]
        public ShapeType ShapeType { get; set; }

        // 최대 표시 레벨
        [Column("VISIBLE_MAX_LEVEL")]
        public int VisibleMaxLevel { get; set; }

        // 모바일 사용 종류
        [Column("MOBILE_USE_TYPE")]
        public MobileUseType MobileUseType { get; set; }

        // 비고
        [Column("NOTE")]
        public string? Note { get; set; }

        // Mobile에서 사용되는 레이어 순서
        [Column("MOBILE_SEQ")]
        public int MobileSeq { get; set; }

        #endregion properties
    }

}
