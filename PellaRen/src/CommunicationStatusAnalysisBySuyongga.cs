namespace PellaRen;

/// <summary>
/// Per-customer analysis target with its daily history; the list starts empty.
/// </summary>
public class CommunicationStatusAnalysisBySuyongga : TargetInfo
{
    /// <summary>
    /// 수용가별 통신상황분석 히스토리 데이터.
    /// <para>db_his / his_daily_communciation_graph_row 테이블 참조.</para>
    /// </summary>
    public List<DailyCommunicationData> DailyCommunications { get; set; } =
        new List<DailyCommunicationData>();
}
