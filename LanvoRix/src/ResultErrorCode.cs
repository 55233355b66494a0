/*
 * Assigns numeric result codes, one decade per error family (10, 20, 30, 40, 50, 60), with
 * subtypes at +1 or +2. Integer arithmetic value / 10 * 10 therefore recovers the family base:
 * ERROR_DB_CONNECTION 42 gives 40 (ERROR_DB), and ERROR_REQUEST 61 gives 60.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix
{

    public enum ResultErrorCode
    {
        [Display(Name = "없음", GroupName = "RELEASE", Prompt = "", Description = "없음")]
        NONE = 0,

        [Display(Name = "오류", GroupName = "RELEASE", Prompt = "", Description = "오류")]
        ERROR = 1,

        [Display(Name = "클라이언트 오류", GroupName = "RELEASE", Prompt = "", Description = "클라이언트 오류")]
        ERROR_CLIENT = 10,

        [Display(Name = "포털 서비스 오류", GroupName = "RELEASE", Prompt = "", Description = "포털 서비스 오류")]
        ERROR_PORTAL = 20,

        [Display(Name = "서버 오류", GroupName = "RELEASE", Prompt = "", Description = "서버 오류")]
        ERROR_SERVER = 30,

        [Display(Name = "서버 오류(운영 서버)", GroupName = "RELEASE", Prompt = "", Description = "서버 오류(운영 서버)")]
        ERROR_SERVER_OPERATION = 31,

        [Display(Name = "서버 오류(접속관리 서버)", GroupName = "RELEASE", Prompt = "", Description = "서버 오류(접속관리 서버)")]
        ERROR_SERVER_CONNECTION = 32,

        [Display(Name = "DB 오류", GroupName = "RELEASE", Prompt = "", Description = "DB 오류")]
        ERROR_DB = 40,

        [Display(Name = "DB 오류(운영 서버)", GroupName = "RELEASE", Prompt = "", Description = "DB 오류(운영 서버)")]
        ERROR_DB_OPERATION = 41,

        [Display(Name = "DB 오류(접속관리 서버)", GroupName = "RELEASE", Prompt = "", Description = "DB 오류(접속관리 서버)")]
        ERROR_DB_CONNECTION = 42,

        /// <summary>
        /// ERROR_XXX, ERROR_CERT and ERROR_REQUEST carry no Display attribute, so a reflection
        /// lookup of DisplayAttribute on them returns null and label code has to fall back, for
        /// example to ToString.
        /// </summary>
        ERROR_XXX = 50,

        ERROR_CERT = 60,

        ERROR_REQUEST = 61,

        [Display(Name = "전체", GroupName = "RELEASE", Prompt = "", Description = "전체")]
        ALL = 999
    }
}
