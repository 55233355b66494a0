using LanvoRix;
using EldaVio;

namespace PellaRen
{
    /// <summary>
    /// Administrative-area code lookup; the level is chosen by LocGovType and the parent code by
    /// UpLocGovCode.
    /// </summary>
    public class LogGovCodeRequestDTO : GetRequestBaseDTO
    {
        public int    DivisionId       { get; set; }

        /// <summary>
        /// 행정구 조회일 때 : 비워 넣기
        /// 행정동 조회일 때 : 행정구 코드(시.군.구청시 라는 뜻) ex)매탄행정동 의 코드를 조회하고 싶다면 시.군.구가 들어감
        /// 통리 조회일 때 : 행정동 코드 ex)R1000 등과 같이 행정동 코드(행정동이라는 뜻) 이 POST Body에 들어감
        /// </summary>
        public string UpLocGovCode { get; set; }
        /// <summary>
        /// Must agree with UpLocGovCode: the top level takes no parent code, and lower levels take
        /// the code of the level above.
        /// </summary>
        public LocGovType LocGovType { get; set; }
    }
}
