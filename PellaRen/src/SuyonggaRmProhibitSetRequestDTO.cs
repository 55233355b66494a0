/*
 * Set request over string items that also carries an RmProhibitFlag and a reason.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen;

public class SuyonggaRmProhibitSetRequestDTO : SetRequestBaseDTO<string>
{
    public RmProhibitFlag RmProhibitFlag { get; set; }
    public string Reason { get; set; }
}
