/*
 * Date-kind enum with NONE at 0, so an unset field defaults to NONE, followed by two members at 1
 * and 2.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix
{
    /// <summary>
    /// 작업요청날짜유형
    /// </summary>
    public enum WorkReqDateType
    {
        [Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "없음")]
        NONE = 0,

        [Display(Name = "요청일", GroupName = "RELEASE", Prompt = "", Description = "요청일")]
        요청일 = 1,

        [Display(Name = "처리일", GroupName = "RELEASE", Prompt = "", Description = "처리일")]
        처리일 = 2,
    }
}
