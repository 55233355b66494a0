/*
 * Communication trend series for one company, tagged with its ISP communication type.
 */
using LanvoRix;

namespace PellaRen;

public class CommunicationTrendByCompany
{
    public int    CompanyId                 { get; set; }
    /// <summary>
    /// CompanyNm has no default, so it stays null until assigned.
    /// </summary>
    public string CompanyNm                 { get; set; }
    public IspCommType IspCommType          { get; set; }
    public List<CommunicationTrendData> CommunicationTrendData { get; set; } = new List<CommunicationTrendData>();
}
