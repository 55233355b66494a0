/*
 * Node kinds for notifications as a flags enum, plus notification type and importance codes, each
 * member labelled through a Display attribute. NodeType combines single-bit values into composite
 * groups, while NotiType and NotiLevel are plain sequential codes.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace LanvoRix
{
    /// <summary>
    /// 알림 노드 구분
    /// </summary>
    [System.Flags]
    public enum NodeType
    {
        /// <summary>
        /// PC, MOBILE and WEB are the bits 1, 2 and 4, so CLIENT=7 equals PC|MOBILE|WEB. SERVER=48
        /// equals SERVER_OPERATION|SERVER_CONNECTION (16+32). HasFlag(NodeType.CLIENT) is true only
        /// when all three client bits are set, so PC alone (1) fails that test.
        /// </summary>
        [Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "없음")]
        NONE = 0,
        [Display(Name = "PC 클라이언트", GroupName = "RELEASE", Prompt = "", Description = "PC 클라이언트")]
        PC = 1, 
        [Display(Name = "모바일 클라이언트", GroupName = "RELEASE", Prompt = "", Description = "모바일 클라이언트")]
        MOBILE = 2, 
        [Display(Name = "웹 클라이언트", GroupName = "RELEASE", Prompt = "", Description = "웹 클라이언트")]
        WEB = 4,
        [Display(Name = "클라이언트 노드", GroupName = "RELEASE", Prompt = "", Description = "클라이언트 노드")]
        CLIENT = 7,
        [Display(Name = "운영 서버", GroupName = "RELEASE", Prompt = "", Description = "운영 서버")]
        SERVER_OPERATION = 16, 
        [Display(Name = "접속관리 서버", GroupName = "RELEASE", Prompt = "", Description = "접속관리 서버")]
        SERVER_CONNECTION = 32, 
        [Display(Name = "서버 노드", GroupName = "RELEASE", Prompt = "", Description = "서버 노드")]
        SERVER = 48,
        [Display(Name = "전체", GroupName = "RELEASE", Prompt = "", Description = "전체")]
        ALL = 999
    }

    /// <summary>
    /// 알림 타입
    /// </summary>
    public enum NotiType
	{
		/// <summary>
		/// Sequential codes 0 to 4, with NORMAL as the default.
		/// </summary>
		[Display(Name = "일반", GroupName = "RELEASE", Prompt = "", Description = "일반")]
		NORMAL = 0,
		[Display(Name = "장애알림", GroupName = "RELEASE", Prompt = "", Description = "장애알림")]
		ERROR = 1,
		[Display(Name = "점검알림", GroupName = "RELEASE", Prompt = "", Description = "점검알림")]
		CHECK = 2,
		[Display(Name = "업무참조", GroupName = "RELEASE", Prompt = "", Description = "업무참조")]
		INFO = 3,
		[Display(Name = "기타", GroupName = "RELEASE", Prompt = "", Description = "기타")]
		ETC = 4
	}

    /// <summary>
    /// 알림 중요도
    /// </summary>
    public enum NotiLevel
	{
		/// <summary>
		/// Values rise from NORMAL=0 to URGENT=2 in the order of the Display names.
		/// </summary>
		[Display(Name = "일반", GroupName = "RELEASE", Prompt = "", Description = "일반")]
		NORMAL = 0,
		[Display(Name = "중요", GroupName = "RELEASE", Prompt = "", Description = "중요")]
		IMPORTANT = 1,
		[Display(Name = "긴급", GroupName = "RELEASE", Prompt = "", Description = "긴급")]
		URGENT = 2
    }
}
