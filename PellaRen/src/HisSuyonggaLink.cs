using LanvoRix;

namespace PellaRen;

/// <summary>
/// 수용가 즉시 삭제 연계 데이터 관리 이력
/// </summary>
[Table("WTIHIS_SUYONGGA_LINK_TB")]
public class HisSuyonggaLink : BaseDml
{
    #region [기본 필드]
    /// <summary>
    /// 최초 고유 키("SuyonggaLinkKey" 포맷 사용, 연계 일자-부모링크키-가상PK-실컨PK-같은연계묶음인지-증가값 조합하여 생성된 키)
    /// </summary>
    [Column("LINK_KEY")]
    public string LinkKey { get; set; }

    /// <summary>
    /// 부모 연계 데이터 고유 키(해시를 쓸 예정이므로, 이 값이 존재하면 연계 데이터는 다른 건의 것에 포함된것이다)
    /// </summary>
    [Column("PARENT_LINK_KEY")]
    public string? ParentLinkKey { get; set; }

    /// <summary>
    /// 연계 데이터 기본 일자(요청한 교체정보의 날자 정보)
    /// </summary>
    [Column("BASE_DT")]
    public string? BaseDt { get; set; }

    /// <summary>
    /// (교체요청시점에 작성된) 가상 기본 고유 키
    /// </summary>
    [Column("TEMP_SUY_PK_MAIN")]
    public string TempSuyPkMain { get; set; }

    /// <summary>
    /// 실 수용가 기본키
    /// </summary>
    [Column("REAL_SUY_PK_MAIN")]
    public string? RealSuyPkMain { get; set; }

    /// <summary>
    /// 교체시점의 가상 교체내역 키
    /// </summary>
    [Column("TEMP_MAINTENANCE_KEY")]
    public string TempMaintenanceKey { get; set; }

    /// <summary>
    /// 연계가 이루어진 후 생성된 실 교체내역 키
    /// </summary>
    [Column("REAL_MAINTENANCE_KEY")]
    public string RealMaintenanceKey { get; set; }

    /// <summary>
    /// 연계 교체내역 키
    /// </summary>
    [Column("LINK_MAINTENANCE_KEY")]
    public string LinkMaintenanceKey { get; set; }

    /// <summary>
    /// 연계 타입 1) 신규 2) 교체계획 삭제 3) 수용가 삭제 4) 검침 등록
    /// </summary>
    [Column("LINK_TYPE")]
    public LinkType LinkType { get; set; }

    /// <summary>
    /// 연계 상황 비고(해당 연계로 처리된 사진 파일 그룹 키, 연계하려고 했던 가상 교체일정 파일 그룹 키 등...)
    /// </summary>
    [Column("LINK_NOTE")]
    public string? LinkNote { get; set; }
    #endregion
}
