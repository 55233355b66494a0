using System;
using System.Collections.Generic;

namespace PellaRen;

#region 설치현황
/// <summary>
/// 설치현황 > 장치설치현황 그래프(개별업체 상세) 일별 설치장치수 (통신구분)
/// </summary>
public class InstallProgressTrend
{
    /// <summary>
    /// 설치일시
    /// </summary>
    public DateTime InstallDateTime { get; set; }

    /// <summary>
    /// 누적설치율(%) = 건물설치수/장치교체대상수*100
    /// </summary>
    public double StackedPer { get; set; }

    /// <summary>
    /// 누적설치된 장치( 상태 = 장치설치완료 , 설치보고완료 ) 의 갯수 합계
    /// </summary>
    public int StackedCnt { get; set; }

    /// <summary>
    /// 일별설치된 장치( 상태 = 장치설치완료 , 설치보고완료 ) 의 갯수 합계
    /// </summary>
    public int InstallCnt { get { return BuildStatusCountInfo.DayInstalledCnt; } }

    /// <summary>
    /// 수용가 교체해더사항 / -- 원격검침 영역 건물돌입현황 > BuildCount
    /// </summary>
    public int HeadCnt { get { return BuildStatusCountInfo.DayHeadCnt; } }

    /// <summary>
    /// 그래프 - 일별설치계량기 수
    /// </summary>
    public List<StatusInfoPerIspCommType> PerDayInstalledList { get; set; } = new List<StatusInfoPerIspCommType>();

    /// <summary>
    /// 그래프 - 누적설치계량기 수
    /// </summary>
    public List<StatusInfoPerIspCommType> StackedInstalledList { get; set; } = new List<StatusInfoPerIspCommType>();

    /// <summary>
    /// 예정장치수
    /// </summary>
    public BuildStatusCountInfo BuildStatusCountInfo { get; set; } = new BuildStatusCountInfo();
}
#endregion
