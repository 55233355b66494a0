/*
 * Communication trend series for one ISP communication type; the list starts empty.
 */
using LanvoRix;

namespace PellaRen;

public class CommunicationTrendByIspCommType
{
    public IspCommType IspCommType  { get; set; }
    public List<CommunicationTrendData> CommunicationTrendData { get; set; } = new List<CommunicationTrendData>();
}
