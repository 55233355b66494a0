using LanvoRix;

namespace PellaRen;

/// <summary>
/// 수용가 사진 외관 매핑 테이블
/// </summary>
[Table("WTIHIS_SUYONGGA_IMG_OUT2_TB")]
public class HisSuyonggaImgOut2 : BaseDml
{
    #region [기본 필드]
    /// <summary>
    /// 교체내역 key
    /// </summary>
    [Column("MAINTENANCE_KEY")]
    public string MaintenanceKey { get; set; }

    /// <summary>
    /// 파일 데이터 저장 그룹키
    /// </summary>
    [Column("FILE_GROUP_KEY")]
    public string FileGroupKey { get; set; }

    /// <summary>
    /// 이미지 갯수
    /// </summary>
    [Column("IMG_CNT")]
    public int ImgCnt { get; set; }

    /// <summary>
    /// 비고
    /// </summary>
    [Column("NOTE")]
    public string? Note { get; set; }
    #endregion
}
