using LanvoRix;
using System.ComponentModel.DataAnnotations;

namespace PellaRen;

/// <summary>
/// 수용가별 송달률 조회결과 상세 Rows 데이터
/// </summary>
public class DailyGumchimDataPerSuyongga : DailyData
{
    #region 수용가 목록

    /// <summary>
    /// The label comes from Resource.MngType, and null means the type is not set. The two lists
    /// below start empty, not null.
    /// </summary>
    [Display(Name = nameof(Resource.MngType), ResourceType = typeof(Resource))]
    public MngType? MngType { get; set; }

    /// <summary>
    /// 장치 상태 유형 리스트
    /// </summary>
    public List<DeviceAlarmStatus> DeviceAlarmStatusList { get; set; } = new();

    /// <summary>
    /// 통신 상태 유형 리스트
    /// </summary>
    public List<CommStatusType> CommStatusTypeList { get; set; } = new();

    #endregion
}
