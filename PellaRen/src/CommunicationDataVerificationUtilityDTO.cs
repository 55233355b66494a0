using LanvoRix;
using EldaVio;

namespace PellaRen;
    public class CommunicationDataVerificationUtilityRequestDTO : GetRequestBaseDTO
    {
        public IspCommType IspCommType { get; set; }
        public ProtocolType ProtocolType { get; set; }
        public string? ConData { get; set; } = null;

    }

    public class CommunicationDataVerificationUtilityResponseDTO : GetResponseBaseDTO<object?>
    {
        // 파싱한 최종 결과
        public ParseResult? ParseResult { get; set; }
        public CommTestResultVerify? CommTestResultVerify { get; set; }
        public CommTestResultMeter? CommTestResultMeter { get; set; }
        /// <summary>
        /// Defaults to 수신성공, so a handler that never sets it reports success.
        /// </summary>
        public CommTestResultRcv CommTestResultRcv { get; set; } = CommTestResultRcv.수신성공;
    }
