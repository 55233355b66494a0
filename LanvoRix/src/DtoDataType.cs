/*
 * Enumerates the payload formats a DTO data object may use, each tagged with a DisplayAttribute
 * holding a Korean label and description. Members take implicit values 0 to 4, so NONE is also the
 * default.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix
{
    /// <summary>
    /// DTO에서 Data 객체로 사용을 지원하는 데이터 형식 
    /// </summary>
    public enum DtoDataType
    {
        [Display(Name = "데이터 없음", GroupName = "RELEASE", Prompt = "", Description = "데이터 없음")]
        NONE,

        [Display(Name = "파일전송", GroupName = "RELEASE", Prompt = "", Description = "파일전송")]
        RAW,//bitarray,

        [Display(Name = "문자열 데이터(UTF-8)", GroupName = "RELEASE", Prompt = "", Description = "문자열 데이터(UTF-8)")]
        PLAIN,//string,

        [Display(Name = "JSON 직렬화", GroupName = "RELEASE", Prompt = "", Description = "JSON 직렬화(기본)")]
        JSON,

        [Display(Name = "XML 직렬화", GroupName = "RELEASE", Prompt = "", Description = "XML 직렬화(대용량)")]
        XML,
    }
}
