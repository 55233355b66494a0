/*
 * Defines the enumerations for worker assignment, worker management mode, mismatch checks,
 * replacement kinds, work types, completion results and metering data granularity. Every member is
 * an explicit integer, so the stored or transmitted number, not the declaration order, identifies
 * a value. Most members carry a DataAnnotations Display attribute whose Name, Description and
 * GroupName text can be read through reflection for display. Several enums reserve 999 for the
 * member labelled 전체. Some enums use -1 for their empty member, so the C# default of 0 is a real
 * member there.
 */
using LanvoRix;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace LanvoRix
{
    /// <summary>
    /// 작업자 타입
    /// </summary>
    public enum MeterWorkerType
    {
        /// <summary>
        /// The default value of this enum is 0, which is 공동작업자, not the unassigned member. Because
        /// 미지정작업자 is -1, a field that is never set reads as shared work.
        /// </summary>
        [Display(Name = "공용작업(작업자 모두)", GroupName = "RELEASE", Prompt = "", Description = "공동작업")] 공동작업자 = 0,
        [Display(Name = "현장작업자", GroupName = "RELEASE", Prompt = "", Description = "현장작업")] 현장작업자 = 3,
        /// <summary>
        /// The value 999 is reused for 전체 in several enums of this namespace. These values cannot
        /// be mixed up, because each enum is a separate type.
        /// </summary>
        [Display(Name = "전체", GroupName = "RELEASE", Prompt = "", Description = "전체")] 전체 = 999,
        /// <summary>
        /// Enum.GetValues orders members by their unsigned binary value, so -1 (0xFFFFFFFF) is
        /// listed after 999. It would sort last even if it were not declared last.
        /// </summary>
        [Display(Name = "미지정", GroupName = "RELEASE", Prompt = "", Description = "미지정(작업자 미배정)")]
        미지정작업자 = -1,
    }




    /// <summary>
    /// 작업자 관리 모드
    /// </summary>
    public enum MeterWorkerMngType
    {
        /// <summary>
        /// The mode has only values 0 and 1, and 0 (target management) is the default.
        /// </summary>
        [Display(Name = "작업자간 대상 관리", GroupName = "RELEASE", Prompt = "", Description = "작업자간 대상 관리")] 작업자간_대상관리 = 0,
        [Display(Name = "작업자간 대상 초기화", GroupName = "RELEASE", Prompt = "", Description = "작업자간 대상 초기화")] 작업자간_대상초기화 = 1,
    }

    /// <summary>
    /// 작업결과 정비여부
    /// </summary>
    public enum MisMatchType
    {
        /// <summary>
        /// NONE is 0, so an unset MisMatchType reads as "not applicable".
        /// </summary>
        [Display(Name = "해당없음", GroupName = "RELEASE", Prompt = "", Description = "해당없음")] NONE = 0,
        /// <summary>
        /// The descriptions map 미체크 to a comparison value that matches and 체크 to one that does not,
        /// so 2 marks the mismatch case.
        /// </summary>
        [Display(Name = "미체크", GroupName = "RELEASE", Prompt = "", Description = "특정 비교값이 일치")] 미체크 = 1,
        [Display(Name = "체크", GroupName = "RELEASE", Prompt = "", Description = "특정 비교값이 불일치")] 체크 = 2,
    }



    /// <summary>
    /// 관리 교체 타입
    /// </summary>
    public enum MngReplaceType
    {
        /// <summary>
        /// NONE shows as the dashed placeholder "-----" in any list built from the Display names.
        /// </summary>
        [Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "NONE")] NONE = 0,
        [Display(Name = "유효교체", GroupName = "RELEASE", Prompt = "", Description = "유효교체")] 유효교체 = 1,
        [Display(Name = "동파교체", GroupName = "RELEASE", Prompt = "", Description = "동파교체")] 동파교체 = 2,
        [Display(Name = "고장교체", GroupName = "RELEASE", Prompt = "", Description = "고장교체")] 고장교체 = 3,
        [Display(Name = "기타교체", GroupName = "RELEASE", Prompt = "", Description = "기타교체")] 기타교체 = 4,
        /// <summary>
        /// This member has no Display attribute, so reflection lookups for DisplayAttribute on it
        /// return null. Code that reads Name or Description must handle that case.
        /// </summary>
        전체 = 999,
    }

    /// <summary>
    /// 업무 타입
    /// </summary>
    public enum MngType
    {
        /// <summary>
        /// NONE is -1, so default(MngType) is 0, which is 수전관리_정보등록, not NONE. An uninitialised
        /// field therefore looks like a water-service registration.
        /// </summary>
        [Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "없음")] NONE = -1,
        /// <summary>
        /// Members are grouped by their prefix, not by value, and values within a group are
        /// scattered (1, 2, 11, 120, 123–125, 129). The Display Name can differ from the
        /// identifier: here it reads 계량기교체 while the identifier says 교체설치.
        /// </summary>
        [Display(Name = "계량기관리 계량기교체", GroupName = "RELEASE", Prompt = "", Description = "계량기관리 계량기교체")] 계량기관리_교체설치 = 1,
        [Display(Name = "계량기관리 유지관리", GroupName = "RELEASE", Prompt = "", Description = "계량기관리 유지관리")] 계량기관리_유지관리 = 2,
        [Display(Name = "계량기관리 폐전작업", GroupName = "RELEASE", Prompt = "", Description = "계량기관리 폐전작업")] 계량기관리_폐전작업 = 11,
        [Display(Name = "계량기관리 설치정보변경", GroupName = "RELEASE", Prompt = "", Description = "계량기관리 설치정보변경")] 계량기관리_정보변경 = 120,
        [Display(Name = "계량기관리 작업취소", GroupName = "RELEASE", Prompt = "", Description = "계량기관리 작업취소")] 계량기관리_작업취소 = 123,
        [Display(Name = "계량기관리 작업이전", GroupName = "RELEASE", Prompt = "", Description = "계량기관리 작업이전")] 계량기관리_작업이전 = 124,
        [Display(Name = "계량기관리 교체일괄등록", GroupName = "RELEASE", Prompt = "", Description = "계량기관리 교체일괄등록")] 계량기관리_교체일괄등록 = 125,
        [Display(Name = "계량기관리 신규설치", GroupName = "RELEASE", Prompt = "", Description = "계량기관리 신규설치")] 계량기관리_신규설치 = 129,
        /// <summary>
        /// This is the zero member of MngType, so it is the value any unset MngType takes.
        /// </summary>
        [Display(Name = "수전관리 정보등록", GroupName = "RELEASE", Prompt = "", Description = "수전관리 정보등록")] 수전관리_정보등록 = 0,
        [Display(Name = "수전관리 정보변경", GroupName = "RELEASE", Prompt = "", Description = "수전관리 정보변경")] 수전관리_정보변경 = 6,
        [Display(Name = "수전관리 계량기정보변경", GroupName = "RELEASE", Prompt = "", Description = "수전관리 계량기정보변경")] 수전관리_계량기정보변경 = 18,
        [Display(Name = "수전관리 민원점검", GroupName = "RELEASE", Prompt = "", Description = "수전관리 민원점검")] 수전관리_민원점검 = 12,
        [Display(Name = "수전관리 번호변경", GroupName = "RELEASE", Prompt = "", Description = "수전관리 번호변경")] 수전관리_번호변경 = 16,
        [Display(Name = "수전관리 요금연동여부", GroupName = "RELEASE", Prompt = "", Description = "수전관리 요금연동여부")] 수전관리_요금연동여부 = 50,
        [Display(Name = "원격단말기 신규설치", GroupName = "RELEASE", Prompt = "", Description = "원격단말기 신규설치")] 원격단말기_신규설치 = 3,
        [Display(Name = "원격단말기 교체설치", GroupName = "RELEASE", Prompt = "", Description = "원격단말기 교체설치")] 원격단말기_교체설치 = 13,
        [Display(Name = "원격단말기 재설치", GroupName = "RELEASE", Prompt = "", Description = "원격단말기 재설치")] 원격단말기_재설치 = 130,
        [Display(Name = "원격단말기 설치정보변경", GroupName = "RELEASE", Prompt = "", Description = "원격단말기 설치정보변경")] 원격단말기_정보변경 = 14,
        [Display(Name = "원격단말기 유지관리", GroupName = "RELEASE", Prompt = "", Description = "원격단말기 유지관리")] 원격단말기_유지관리 = 4,
        [Display(Name = "원격단말기 설치맞교환", GroupName = "RELEASE", Prompt = "", Description = "원격단말기 설치맞교환")] 원격단말기_설치맞교환 = 9,
        [Display(Name = "원격단말기 설치취소", GroupName = "RELEASE", Prompt = "", Description = "원격단말기 설치취소")] 원격단말기_설치취소 = 8,
        [Display(Name = "원격단말기 이전설치", GroupName = "RELEASE", Prompt = "", Description = "원격단말기 이전설치")] 원격단말기_이전설치 = 7,
        [Display(Name = "원격단말기 교체일괄등록", GroupName = "RELEASE", Prompt = "", Description = "원격단말기 교체일괄등록")] 원격단말기_교체일괄등록 = 10,
        [Display(Name = "원격단말기 설치취소 복구", GroupName = "RELEASE", Prompt = "", Description = "원격단말기 설치취소 복구")] 원격단말기_설치취소_복구 = 21,
        [Display(Name = "원격단말기 기기상태 복구", GroupName = "RELEASE", Prompt = "", Description = "원격단말기 기기상태 복구")] 원격단말기_기기상태_복구 = 22,
        [Display(Name = "원격단말기 단가/약정 변경", GroupName = "RELEASE", Prompt = "", Description = "원격단말기 단가/약정 변경")] 원격단말기_단가_약정변경 = 31,
        [Display(Name = "원격단말기 신규등록", GroupName = "RELEASE", Prompt = "", Description = "원격단말기 신규등록(업로드)")] 원격단말기_신규등록 = 35,
        [Display(Name = "원격단말기 폐기처리(불용)", GroupName = "RELEASE", Prompt = "", Description = "원격단말기 폐기처리(불용)")] 원격단말기_폐기처리_불용 = 105,
        [Display(Name = "원격단말기 통신해지", GroupName = "RELEASE", Prompt = "", Description = "원격단말기 통신해지")] 원격단말기_통신해지 = 106,
        [Display(Name = "원격단말기 등록취소", GroupName = "RELEASE", Prompt = "", Description = "원격단말기 등록취소(자산취소)")] 원격단말기_등록취소 = 107,
        [Display(Name = "원격단말기 폐기처리(분실)", GroupName = "RELEASE", Prompt = "", Description = "원격단말기 폐기처리(분실)")] 원격단말기_폐기처리_분실 = 108,
        /// <summary>
        /// The 사업관리 members drop the group prefix from their Display Name. A list built from Names
        /// alone shows them without their group.
        /// </summary>
        [Display(Name = "신규등록", GroupName = "RELEASE", Prompt = "", Description = "신규등록")] 사업관리_신규등록 = 100,
        [Display(Name = "등록취소", GroupName = "RELEASE", Prompt = "", Description = "등록취소")] 사업관리_등록취소 = 101,
        [Display(Name = "이관재등록", GroupName = "RELEASE", Prompt = "", Description = "이관재등록")] 사업관리_이관재등록 = 103,
        [Display(Name = "이관사업등록", GroupName = "RELEASE", Prompt = "", Description = "이관사업등록")] 사업관리_이관사업등록 = 104,
        [Display(Name = "준공완료", GroupName = "RELEASE", Prompt = "", Description = "준공완료")] 사업관리_준공완료 = 109,
        [Display(Name = "준공완료취소", GroupName = "RELEASE", Prompt = "", Description = "준공완료취소")] 사업관리_준공완료취소 = 119,
        [Display(Name = "사업복구", GroupName = "RELEASE", Prompt = "", Description = "사업복구")] 사업관리_사업복구 = 121,
        [Display(Name = "사업제외", GroupName = "RELEASE", Prompt = "", Description = "사업제외")] 사업관리_사업제외 = 122,
        /// <summary>
        /// The AS members use 111, 112 and 126–128. AS처리 is displayed as "AS 결과등록", so the
        /// identifier and the label differ.
        /// </summary>
        [Display(Name = "AS 결과등록", GroupName = "RELEASE", Prompt = "", Description = "AS 결과등록")] AS처리 = 111,
        [Display(Name = "AS 접수", GroupName = "RELEASE", Prompt = "", Description = "AS 접수")] AS요청 = 112,
        [Display(Name = "AS 접수승인", GroupName = "RELEASE", Prompt = "", Description = "AS 접수승인")] AS승인 = 126,
        [Display(Name = "AS 접수거절", GroupName = "RELEASE", Prompt = "", Description = "AS 접수거절")] AS거절 = 127,
        [Display(Name = "AS 이력등록", GroupName = "RELEASE", Prompt = "", Description = "AS 이력등록")] AS이력 = 128,
        [Display(Name = "임시수용가 연결", GroupName = "RELEASE", Prompt = "", Description = "임시수용가 연결")] 임시수용가_연결 = 131,
        [Display(Name = "임시수용가 해제", GroupName = "RELEASE", Prompt = "", Description = "임시수용가 해제")] 임시수용가_해제 = 132,
        [Display(Name = "원격단말기 하자만료일 변경", GroupName = "RELEASE", Prompt = "", Description = "원격단말기 하자만료일 변경")] 원격단말기_하자만료일변경 = 133,
        /// <summary>
        /// Name is only "계량기함", while the Description carries the full text "설비 함 교체". The same
        /// pattern applies to the valve member below.
        /// </summary>
        [Display(Name = "계량기함", GroupName = "RELEASE", Prompt = "", Description = "설비 함 교체")] 설비_함_교체 = 141,
        [Display(Name = "앵글밸브", GroupName = "RELEASE", Prompt = "", Description = "설비 밸브 교체")] 설비_밸브_교체 = 142,
        [Display(Name = "현장정보 재등록", GroupName = "RELEASE", Prompt = "", Description = "현장정보 재등록")] 현장정보_재등록 = 151,
        [Display(Name = "계량기관리 작업결과 맞교환", GroupName = "RELEASE", Prompt = "", Description = "계량기관리 작업결과 맞교환")] 계량기관리_작업결과_맞교환 = 161,
        [Display(Name = "계량기관리 작업결과 이전", GroupName = "RELEASE", Prompt = "", Description = "계량기관리 작업결과 이전")] 계량기관리_작업결과_이전 = 162,
        [Display(Name = "기타", GroupName = "RELEASE", Prompt = "", Description = "기타")] 기타 = 5,
        /// <summary>
        /// 전체 shares the Name "-----" with NONE. Only the value (999 vs -1) or the Description
        /// tells them apart, so matching by Name is ambiguous.
        /// </summary>
        [Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "전체")] 전체 = 999,
        /// <summary>
        /// 조회 is 200 and is declared after 전체. Its attribute on the preceding line still applies to
        /// it.
        /// </summary>
        [Display(Name = "조회", GroupName = "RELEASE", Prompt = "", Description = "조회")]
        조회 = 200,
    }





    /// <summary>
    /// 완료처리 결과 선택 값
    /// </summary>
    public enum MngRst
    {
        /// <summary>
        /// NONE is -1, so an unset MngRst reads as 0, 작업불가 ("work not possible"), not as "none".
        /// </summary>
        [Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "없음")] NONE = -1,
        [Display(Name = "작업불가", GroupName = "RELEASE", Prompt = "", Description = "작업불가")] 작업불가 = 0,
        [Display(Name = "완료", GroupName = "RELEASE", Prompt = "", Description = "완료")] 완료 = 1,
        /// <summary>
        /// This member has the same "-----" Name as NONE and differs only in value and Description.
        /// </summary>
        [Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "전체")] 전체 = 999,
    }





    /// <summary>
    /// 검침정보 일/시/수시 판단
    /// </summary>
    public enum MeteringResultDataType
    {
        /// <summary>
        /// NONE is 0 and is the default. Its description marks it for general-purpose metering
        /// data, where no granularity is given.
        /// </summary>
        [Display(Name = "미정의", GroupName = "RELEASE", Prompt = "", Description = "미정의(범용 검침 데이터에서 사용)")] NONE = 0,
        [Display(Name = "일단위", GroupName = "RELEASE", Prompt = "", Description = "일단위")] DAY = 1,
        [Display(Name = "시단위", GroupName = "RELEASE", Prompt = "", Description = "시단위")] HOUR = 2,
        [Display(Name = "실시간", GroupName = "RELEASE", Prompt = "", Description = "실시간")] REALTIME = 3,
        /// <summary>
        /// PEROID (4) is the period-based granularity. Its label is "기간별".
        /// </summary>
        [Display(Name = "기간별", GroupName = "RELEASE", Prompt = "", Description = "기간별")] PEROID = 4,
    }







}
