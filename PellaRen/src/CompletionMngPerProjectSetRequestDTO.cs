/*
 * Completion request on int items, with two reason texts and a defect expiration date held as a
 * string.
 */
using EldaVio;

namespace PellaRen
{
    public class CompletionMngPerProjectSetRequestDTO : SetRequestBaseDTO<int>
    {
        public string InstallCntCompletionReasion { get; set; }
        public string RcvRateCompletionReasion { get; set; }
        public string DefectExpirationDt { get; set; }
    }
}
