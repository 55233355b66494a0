using System.ComponentModel.DataAnnotations;

namespace LanvoRix
{
    /// <summary>
    /// DB targets fall in the 11 to 15 range and services in 21 to 25, so the tens digit tells the
    /// kind of target.
    /// </summary>
    public enum SystemAlarmTarget
    {
        NONE = 0,
        DB_MAIN = 11,
        DB_RELAY = 12,
        DB_TAX = 13,
        DB_ETOS = 14,
        DB_SU = 15,

        SERVICE_POTAL = 21,
        SERVICE_MAIN = 22,
        SERVICE_RELAY = 23,
        SERVICE_GEOSERVER = 24,
        SERVICE_TAX = 25,

    }

    /// <summary>
    /// Codes are grouped in blocks, for example 1x host, 2x process, 3x DB, 5x TAX. Periodic-miss
    /// codes run 101 to 199 and drop codes start at 201. New codes belong in the block of their
    /// kind.
    /// </summary>
    public enum SystemAlarmType
    {
        NONE = 0,   // 정상

        CONNECT_FAIL = 1,  // 조회실패
        NO_CONNECT = 2,  // 접속불가

        HOST_CPU = 11,  // HOST CPU
        HOST_MEMORY = 12,  // HOST MEMORY
        HOST_HDD = 13,  // HOST HDD

        PROCESS_CPU = 21,  // PROCESS CPU
        PROCESS_MEMORY = 22,  // PROCESS MEMORY

        DB_SESSION = 31, // SESSION 수
        DB_IO_RATE = 32, // DB IO Rate
        DB_VIEW_GRANT = 33, // DB VIEW GRANT
        DB_HDD = 34, // DB HDD

        API_CALL_COUNT = 41, // API_CALL_COUNT

        TAX_SUYONGGA_SYNC = 51, // TAX 수용가 동기화 알림
        TAX_GUMCHIM_GET = 52, // TAX 검침 요청 알림 (구축사 → 이파전송)
        TAX_GUMCHIM_SET = 53, // TAX 검침감액 전송 알림 (EP → 수도판매시스템)

        PERIOD_RT_ETOS = 101, // 주기누락_회선상태정보 (RT단말_SK ETOS 미연동 2024/07/19)
        PERIOD_MI_ETOS = 111, // 주기누락_사물지능망 ETOS 수집정보 (단번만, SK ETOS와 미연동 2024/07/19, 9:10)
        PERIOD_MI_REF_REPORT_WTL = 112, //  주기누락_원격L-PACK 원격충전기 29일(매일 9:30 ETOS 당일 29일까지 실시간 수집보고 2024/07/19)
        PERIOD_MI10_REGULAR = 121, // 주기누락_수용가상태 (10:20)
        PERIOD_HO_REPORT = 122, // 주기누락_원격검침율 (11:30, 갱신 전 09:30)
        PERIOD_HO_REPORT_ADDINFO = 123, // 주기누락_원격검침율(추가정보) (11:30, 갱신 전 09:30)
        PERIOD_HO_FINAL = 124, // 주기누락_원격검침율(전월) (매일 09:40)
        PERIOD_HO_DEVICE_ALARM = 125, // 주기누락_누수 등 이상발생(매일 10:40 전일치)
        PERIOD_HO_REF_REPORT_WTL = 126, // 주기누락_원격L-PACK 원격충전기(매일 10:00 2013/01/01 부터 수집보고 2024/07/17)

        PERIOD_DA_REPORT = 141, // 주기누락_수용가검침보고(C13:51분030분)
        PERIOD_DA_FINAL = 142, // 주기누락_수용가검침보고(전월)(월초 10:00 전월)
        PERIOD_DA_ABNORMAL = 143, // 주기누락_이상수용가보고(매일 10:50 전일치 10일간 +05)
        PERIOD_DA_AMR = 144, // 주기누락_원격현황 (E11 2024년1월 1일부분부터 2024-02 XX)
        PERIOD_DA_BUILD_STATUS = 145, // 주기누락_ E12검침현황_건물설치현황(매시 45분 +05 정규 등록)
        PERIOD_DA_ISP_COMM_TYPE = 146, // 주기누락_ E13검침현황_인터페이스통신방식별현황( 매시 50분 +05 정규 등록)
        PERIOD_DA_REF_BLOCK_USAGE = 147, // 주기누락_ E14검침현황_통신블록별사용량( 매시 55분 +05 정규 등록)
        PERIOD_DA_REF_REPORT_WTL = 148, // 주기누락_ E16검침현황_원격충전기현황( 매시 55분 +05 정규 등록)
        PERIOD_DA_RM_HEAD_CNT = 149, // 주기누락_ E19 원정유지관리 일사업장 개수 매일 + 5 10.05

        PERIOD_MM_HIS_TAX_DATA_APPLY = 161, // 주기누락_수용가완료보고_요금조정(10:20, 사용월 기준 금상월 조정전)
        PERIOD_MM_REF_TAX_DATA = 162, // D20 원격데이터 수용가완료보고 (10:20, 사용월 기준 금상월 조정전)
        PERIOD_MM_REF_TAX_DATA_METERMAN = 163, // 주기누락_ D21 원격데이터 기록카드 (TB_PURC_CUST)(10:20, 사용월 기준 금상월 조정전)
        PERIOD_MM_REPORT = 164, // 주기누락_월원격검침율보고 (매월 5일 9시 6분 0초)
        PERIOD_MM_RM_UNIT_INFO = 165, // 주기누락_원외유지관리 단말기 lora 현황(매월2일 08:30 정정산식 전 반영)

        PERIOD_ETC = 199, // 주기누락_기타
 
        DROP_HO_RCV_COMPANY = 201, // 수신율감소_단말기시리얼별(SIGFOX_인터페이스현황(월초10:00전월))
        DROP_HO_RCV_COMM_TYPE = 202, // 수신율감소_단말기시리얼별(SIGFOX_인터페이스현황(월초10:00전월))
 
        DROP_DA_RCV_COMPANY = 211, // 수신율감소_수신율보고서(SKCDMA통신방식별) (C15~목 03: 30)
        DROP_DA_RCV_COMM_TYPE = 212, // 수신율감소_수신율보고서(LoRa통신방식별) (C16~목 35: 30)
    }

    /// <summary>
    /// 요청실패 is 0, so default(SnsAlarmMessageStatus) reads as a failed request.
    /// </summary>
    public enum SnsAlarmMessageStatus
    {
        // 실제 담당자들 알림서비스 전송상태
        요청실패 = 0, // 시스템 데이터 오류로 인한 발송요청 실패 (요청성공 아님, 전송성공 아님, 전송실패 아님)
        요청성공 = 1, // 발송요청 성공, 아직 Http 요청도 안한 상태 TB_WEBCS_SNS_IF_MSG
        전송성공 = 2, // 발송요청 성공 & statusCode : 202 (Http 요청한 상태, 단말까지 전달된 상태)
        전송실패 = 3, // 개인정보(식별데이터: 휴대폰번호 없음 등) 오류로 인한 발송요청 실패(statusCode 400 등)
    }

    // 보고서 발송결과 (수신호스트) : ALIMTALK, SMS, MMS
    public enum SnsSendResult
    {
        /// <summary>
        /// NONE is -1, so default(SnsSendResult) is 0, SendFail. An unset result reads as a
        /// failure, not as NONE.
        /// </summary>
        [Display(Name = "확인불가", GroupName = "없음", Prompt = "", Description = "없음")]
        NONE = -1, // 초기값

        [Display(Name = "실패", GroupName = "RELEASE", Prompt = "", Description = "전송실패")]
        SendFail = 0, // 전송실패

        [Display(Name = "성공", GroupName = "RELEASE", Prompt = "", Description = "전송성공")]
        SendSuccess = 1, // 전송성공

        /// <summary>
        /// ALL is a filter sentinel in the "전체" group, not a result.
        /// </summary>
        [Display(Name = "전체", GroupName = "전체", Prompt = "", Description = "전체")]
        ALL = 999,
    }

    // 보고서 발송타입 (수신호스트) : ALIMTALK, SMS, MMS
    public enum SnsAlarmMessageType
    {
        /// <summary>
        /// None is 0 and is the default, and the channel types follow as 1 to 3.
        /// </summary>
        None,
        Alimtalk,
        Sms,
        Mms,
    }
}
