/*
 * Collects three lists of communication abnormality records: receive entries, Gumchim entries, and
 * state entries. Each defaults to an empty sequence, so consumers can enumerate them without null
 * checks.
 */
namespace PellaRen;

public class CommunicationAbnormalSummary
{
    public IEnumerable<CommunicationAbnormal> CommunicationAbnormalReceive { get; set; } = Enumerable.Empty<CommunicationAbnormal>();
    public IEnumerable<CommunicationAbnormal> CommunicationAbnormalGumchim { get; set; } = Enumerable.Empty<CommunicationAbnormal>();
    public IEnumerable<CommunicationAbnormalState> CommunicationAbnormalState { get; set; } = Enumerable.Empty<CommunicationAbnormalState>();
}
