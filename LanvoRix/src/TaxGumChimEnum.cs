/*
 * Lists the abnormal filters, send types, send statuses and abnormal statuses under the TaxGumChim
 * names, each member labelled through Display. Every enum here ends with ALL at 999 and gives it
 * the group name 전체 instead of RELEASE. Each regular run starts at 0.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix
{
    public enum TaxGumChimAbnormalFilter
    {
        /// <summary>
        /// 기타 is 0 here, so it is the default filter. In TaxGumChimAbnormalStatus, 기타 is 5 and 0 is
        /// 정상, so a numeric cast between the two enums turns this 기타 into 정상. 과다 1 and 과소 2 match
        /// in both.
        /// </summary>
        [Display(Name = "기타", GroupName = "RELEASE", Prompt = "", Description = "기타")]
        기타,
        [Display(Name = "과다", GroupName = "RELEASE", Prompt = "", Description = "과다")]
        과다,
        [Display(Name = "과소", GroupName = "RELEASE", Prompt = "", Description = "과소")]
        과소,
        [Display(Name = "전체", GroupName = "전체", Prompt = "", Description = "전체")]
        ALL = 999,
    }

    public enum TaxGumChimSendType
    {
        /// <summary>
        /// Members take 0, 1 and 2 implicitly, so 원격검침 is the default.
        /// </summary>
        [Display(Name = "원격검침", GroupName = "RELEASE", Prompt = "", Description = "원격검침")]
        원격검침,
        [Display(Name = "원격검침(수기대체)", GroupName = "RELEASE", Prompt = "", Description = "원격검침(수기대체)")]
        원격검침_수기대체,
        [Display(Name = "일반검침", GroupName = "RELEASE", Prompt = "", Description = "일반검침")]
        일반검침,
        [Display(Name = "전체", GroupName = "전체", Prompt = "", Description = "전체")]
        ALL = 999,
    }

    public enum TaxGumChimSendStatus
    {
        /// <summary>
        /// The values form two runs. 재전송대기, 완료, 전송불가 and 재전송실패 are 0 to 3; after a jump, 정상 is 20
        /// and 상태이상 follows implicitly at 21. A check such as value &gt;= 20 therefore picks out
        /// the second run.
        /// </summary>
        [Display(Name = "재전송대기", GroupName = "RELEASE", Prompt = "", Description = "재전송대기")]
        재전송대기 = 0,
        [Display(Name = "완료", GroupName = "RELEASE", Prompt = "", Description = "완료")]
        완료,
        [Display(Name = "전송불가", GroupName = "RELEASE", Prompt = "", Description = "전송불가")]
        전송불가,
        [Display(Name = "재전송실패", GroupName = "RELEASE", Prompt = "", Description = "재전송실패")]
        재전송실패,
        [Display(Name = "정상", GroupName = "RELEASE", Prompt = "", Description = "정상")]
        정상 = 20,
        [Display(Name = "상태이상", GroupName = "RELEASE", Prompt = "", Description = "상태이상")]
        상태이상,
        [Display(Name = "전체", GroupName = "전체", Prompt = "", Description = "전체")]
        ALL = 999,
    }

    public enum TaxGumChimAbnormalStatus
    {
        /// <summary>
        /// Members run 0 to 6 in declaration order, with 정상 first as the default.
        /// </summary>
        [Display(Name = "정상", GroupName = "RELEASE", Prompt = "", Description = "정상")]
        정상 = 0,
        [Display(Name = "과다", GroupName = "RELEASE", Prompt = "", Description = "과다")]
        과다,
        [Display(Name = "과소", GroupName = "RELEASE", Prompt = "", Description = "과소")]
        과소,
        [Display(Name = "초기화(교체)", GroupName = "RELEASE", Prompt = "", Description = "초기화(교체)")]
        초기화_교체,
        [Display(Name = "통신장애", GroupName = "RELEASE", Prompt = "", Description = "통신장애")]
        통신장애,
        [Display(Name = "기타", GroupName = "RELEASE", Prompt = "", Description = "기타")]
        기타,
        [Display(Name = "원보계량기", GroupName = "RELEASE", Prompt = "", Description = "원보계량기")]
        원보계량기,
        [Display(Name = "전체", GroupName = "전체", Prompt = "", Description = "전체")]
        ALL = 999,
    }
}
