using LanvoRix;
using EldaVio;

namespace PellaRen
{
    /// <summary>
    /// Plain response, not derived from the base type.
    /// </summary>
    public class TechSupportInstallInfoResponseDTO
    {
        /// <summary>
        /// 앱 어플리케이션 버전 정보(메이저 버전과 마이너 버전을 나누는 기준이 됨)
        /// </summary>
        public string ApplicationVersion { get; set; }

        /// <summary>
        /// 앱 테크니컬 버전(좀 더 자세한 버전 정보이고 dll 파일을 변경 시 월요일 아침(09:00)마다  x.y.ddmm.xxxx 이런식으로 변경됨)
        /// </summary>
        public string BuildInfo { get; set; }

        /// <summary>
        /// 설치된 운영체제 정보 
        /// </summary>
        public string OsInstallInfo { get; set; }

        /// <summary>
        /// 닷넷 설치 정보
        /// </summary>
        public string NetInstallInfo { get; set; }

        /// <summary>
        /// API 응답 메시지
        /// </summary>
        public string Message { get; set; }
    }
}
