/*
 * Integer codes for project progress breakdowns, project task kinds and their processing states,
 * completion progress, project search scope and overview targets. Most members carry a Display
 * attribute used for labels. Each enum stands alone, with explicit numbers starting at 0.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix
{
    /// <summary>
    /// 프로젝트 진행상태 항목
    /// </summary>
    public enum ProjectProgressDetailItem
    {
        /// <summary>
        /// Contiguous codes 0 to 8, each one a separate breakdown axis.
        /// </summary>
        [Display(Name = "사업소", GroupName = "RELEASE", Prompt = "", Description = "사업소")]
        사업소 = 0, 
        [Display(Name = "블록", GroupName = "RELEASE", Prompt = "", Description = "소블록, 소소블록 단위")] 
        블록 = 1, 
        [Display(Name = "검침원", GroupName = "RELEASE", Prompt = "", Description = "검침원")]
        검침원 = 2, 
        [Display(Name = "행정동", GroupName = "RELEASE", Prompt = "", Description = "행정동")]
        행정동 = 3, 
        [Display(Name = "법정동", GroupName = "RELEASE", Prompt = "", Description = "법정동")]
        법정동 = 4, 
        [Display(Name = "구경", GroupName = "RELEASE", Prompt = "", Description = "계량기 구경")]
        구경 = 5, 
        [Display(Name = "업종", GroupName = "RELEASE", Prompt = "", Description = "업종")]
        업종 = 6, 
        /// <summary>
        /// The Description lists the bands this item covers, so editing the bands means editing
        /// this text too.
        /// </summary>
        [Display(Name = "계량기 잔여 내구연한", GroupName = "RELEASE", Prompt = "", Description = "계량기 잔여 내구연한(초과사용, 1년 미만, 1~2년, 2~3년, 7~8년)")]
        계량기잔여내구연한 = 7, 
        [Display(Name = "계량기 형식", GroupName = "RELEASE", Prompt = "", Description = "계량기 형식(습식, 스마트)")] 
        계량기형식 = 8,
    }

    /// <summary>
    /// 프로젝트 작업 타입
    /// </summary>
    public enum ProjectTaskType
    {
        /// <summary>
        /// After NONE=0, each cancel entry takes the value right after the entry it names: 준공완료처리=1
        /// with 2, 원격단말작업등록=3 with 4, 계량기작업등록=5 with 6.
        /// </summary>
        [Display(Name = "---", GroupName = "RELEASE", Prompt = "", Description = "---")]
        NONE = 0,
        [Display(Name = "준공완료처리", GroupName = "RELEASE", Prompt = "", Description = "준공완료처리")]
        준공완료처리 = 1,
        [Display(Name = "준공완료 취소처리", GroupName = "RELEASE", Prompt = "", Description = "준공완료 취소처리")]
        준공완료취소처리 = 2,
		[Display(Name = "원격단말작업등록", GroupName = "RELEASE", Prompt = "", Description = "원격단말작업등록")]
		원격단말작업등록 = 3,
		[Display(Name = "원격단말작업등록 취소", GroupName = "RELEASE", Prompt = "", Description = "원격단말작업등록 취소")]
		원격단말작업등록취소 = 4,
		[Display(Name = "계량기작업등록", GroupName = "RELEASE", Prompt = "", Description = "계량기작업등록")]
		계량기작업등록 = 5,
		[Display(Name = "계량기작업등록 취소", GroupName = "RELEASE", Prompt = "", Description = "계량기작업등록 취소")]
		계량기작업등록취소 = 6,
	}

    /// <summary>
    /// 프로젝트 작업 상태
    /// </summary>
    public enum ProjectTaskStatus
    {
        /// <summary>
        /// 대기 is 0, so a freshly defaulted status reads as 대기. The other states follow at 1 to 3.
        /// </summary>
        [Display(Name = "대기", GroupName = "RELEASE", Prompt = "", Description = "대기")]
        대기 = 0,
        [Display(Name = "처리중", GroupName = "RELEASE", Prompt = "", Description = "처리중")]
        처리중 = 1,
        [Display(Name = "처리 실패", GroupName = "RELEASE", Prompt = "", Description = "처리 실패")]
        처리실패 = 2,
        [Display(Name = "처리 성공", GroupName = "RELEASE", Prompt = "", Description = "처리 성공")]
        처리성공 = 3,
    }

    /// <summary>
    /// 프로젝트 준공진행 상태
    /// </summary>
    public enum ProgressStatus
    {
        /// <summary>
        /// The member 완료 is labelled 준공 through its Display Name, and 예정 and 진행중 share the same
        /// Description.
        /// </summary>
        [Display(Name = "예정", GroupName = "RELEASE", Prompt = "", Description = "준공예정일")]
        예정 = 0, 
        [Display(Name = "진행중", GroupName = "RELEASE", Prompt = "", Description = "준공예정일")]
        진행중 = 1, 
        [Display(Name = "준공", GroupName = "RELEASE", Prompt = "", Description = "준공일")]
        완료 = 2, 
    }

    /// <summary>
    /// 프로젝트 조회 타입
    /// </summary>
    public enum ProjectSearchType
	{
		/// <summary>
		/// Unlike the 999 "all" entries elsewhere, 전체 here is 0 and is therefore the default value.
		/// </summary>
		[Display(Name = "전체", GroupName = "RELEASE", Prompt = "", Description = "-----")]
		전체 = 0,
		[Display(Name = "원격단말기사업", GroupName = "RELEASE", Prompt = "", Description = "원격단말기사업")]
		원격단말기사업 = 1,
		[Display(Name = "계량기사업", GroupName = "RELEASE", Prompt = "", Description = "계량기사업")]
		계량기사업 = 2
	}

    /// <summary>
    /// 프로젝트 현황 보기 타겟
    /// </summary>
    public enum ProjectStatusOverviewTarget
    {
        /// <summary>
        /// These members carry no Display attribute, so any label lookup through Display finds
        /// nothing for them.
        /// </summary>
        사업구분 = 0, 
        단말기업체 = 1, 
        통신타입 = 2,
        프로토콜 = 3,
    }
}
