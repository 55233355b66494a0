using LanvoRix;
using EldaVio;

/*
 * [통신 > 통신테스트 (R813700: 전기기본검침 요청)]
 */

namespace PellaRen;
    public class CommunicationConnectionTestVerificateDataRequestDTO : GetRequestBaseDTO
    {
        public string? RmUnitKey { get; set; } = null;
    }

    public class CommunicationConnectionTestVerificateDataResponseDTO : GetResponseBaseDTO<object?>
    {
        // 파싱한 최종 결과
        public ParseResult? ParseResult { get; set; }
    }
