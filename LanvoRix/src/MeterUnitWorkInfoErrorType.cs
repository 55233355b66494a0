/*
 * Lists the validation errors a field work record can raise, each tagged through a DataAnnotations
 * Display attribute. GroupName holds the step (STEP1–STEP5), Prompt the section or field label,
 * and Description the guidance text. Some descriptions contain a {0} composite-format slot that a
 * caller fills with string.Format. Others hold several instructions separated by \r\n, each led by
 * an arrow emoji. Numeric values are not grouped by step, so code that groups errors must use
 * GroupName rather than value ranges.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix
{
    /// <summary>
    /// Values run from 0 to 51 without gaps. Steps interleave: STEP1 covers 1–15 and 35–41, STEP2
    /// covers 16–19 and 42–48, and STEP5 covers 31–34 and 49–51.
    /// </summary>
    public enum MeterUnitWorkInfoErrorType
    {
        /// <summary>
        /// NONE is 0 and the default. Its GroupName is RELEASE rather than a step, so step filters
        /// skip it.
        /// </summary>
        [Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "없음")]  NONE = 0,

        //STEP1 > 1 철거/신규 계량기 정보
        [Display(Name = "계량기 형식 불일치", GroupName = "STEP1", Prompt = "1 철거/신규 계량기 정보", Description = "➡\uFE0F 지정 형식으로 계량기 교체 후 재설치 \r\n➡\uFE0F 보고 후 무시하고, 그대로 진행\r\n➡\uFE0F '확인 후 그대로 진행' 클릭 후 진행")] 계량기형식불일치 = 1,

        /// <summary>
        /// The Description contains "[{0}]". For example, string.Format(description, "철거지침") yields
        /// "기존/철거 계량기 정보 미입력: [철거지침]".
        /// </summary>
        [Display(Name = "기존/철거 계량기 정보 미입력", GroupName = "STEP1", Prompt = "1 철거/신규 계량기 정보", Description = "기존/철거 계량기 정보 미입력: [{0}]")] 기존철거_계량기정보미입력 = 2,
        /// <summary>
        /// Members 3–7 repeat the Name of member 2. Only Prompt and Description name the missing
        /// field, so a Name-based lookup cannot tell them apart.
        /// </summary>
        [Display(Name = "기존/철거 계량기 정보 미입력", GroupName = "STEP1", Prompt = "철거지침", Description = "철거지침")] 기존철거_계량기정보미입력_철거지침 = 3,
        [Display(Name = "기존/철거 계량기 정보 미입력", GroupName = "STEP1", Prompt = "철거지침 오류(기준값 미만)", Description = "철거지침 오류(기준값 미만)")] 기존철거_계량기정보미입력_철거지침_오류 = 4,
        [Display(Name = "기존/철거 계량기 정보 미입력", GroupName = "STEP1", Prompt = "건물의종류", Description = "건물의종류")] 기존철거_계량기정보미입력_건물의종류 = 5,
        [Display(Name = "기존/철거 계량기 정보 미입력", GroupName = "STEP1", Prompt = "동파사유", Description = "동파사유")] 기존철거_계량기정보미입력_동파사유 = 6,
        [Display(Name = "기존/철거 계량기 정보 미입력", GroupName = "STEP1", Prompt = "보온재종류", Description = "보온재종류")] 기존철거_계량기정보미입력_보온재종류 = 7,

        /// <summary>
        /// This member is the summary entry for the new-meter group, and 9–15 are its individual
        /// fields. It mirrors the pattern of 2 and 3–7.
        /// </summary>
        [Display(Name = "신규 계량기 정보 미입력", GroupName = "STEP1", Prompt = "1 철거/신규 계량기 정보", Description = "신규 계량기 정보 미입력: [{0}]")] 신규_계량기정보미입력 = 8,
        /// <summary>
        /// Only 9 and 14 in this group carry a {0} slot. The others have fixed text and need no
        /// format argument.
        /// </summary>
        [Display(Name = "신규 계량기 정보 미입력", GroupName = "STEP1", Prompt = "기물번호(계량기번호,고유번호)", Description = "기물번호({0})")] 신규_계량기정보미입력_기물번호 = 9,
        [Display(Name = "신규 계량기 정보 미입력", GroupName = "STEP1", Prompt = "설치지침", Description = "설치지침")] 신규_계량기정보미입력_설치지침 = 10,
        [Display(Name = "신규 계량기 정보 미입력", GroupName = "STEP1", Prompt = "설치지침 오류(기준값 미만)", Description = "설치지침 오류(기준값 미만)")] 신규_계량기정보미입력_설치지침_오류 = 11,
        [Display(Name = "신규 계량기 정보 미입력", GroupName = "STEP1", Prompt = "유효년월", Description = "유효년월")] 신규_계량기정보미입력_유효년월 = 12,
        [Display(Name = "신규 계량기 정보 미입력", GroupName = "STEP1", Prompt = "제조회사", Description = "제조회사")] 신규_계량기정보미입력_제조회사 = 13,
        [Display(Name = "신규 계량기 정보 미입력", GroupName = "STEP1", Prompt = "형식(종류)", Description = "형식({0})")] 신규_계량기정보미입력_형식 = 14,
        [Display(Name = "신규 계량기 정보 미입력", GroupName = "STEP1", Prompt = "구경", Description = "구경")] 신규_계량기정보미입력_구경 = 15,

        //STEP2 > 2 통신 시험
        [Display(Name = "통신시험 실패", GroupName = "STEP2", Prompt = "통신시험 미수행", Description = "통신시험은 반드시 수행해야함")] 통신시험_미수행 = 16,
        [Display(Name = "통신시험 실패", GroupName = "STEP2", Prompt = "수신 실패", Description = "수신 실패 ➡\uFE0F 단말기 결선 확인, 혹은 리셋 후 재시도 \r\n➡\uFE0F 계량기 고장 확인")] 통신시험_수신실패 = 17,
        [Display(Name = "통신시험 실패", GroupName = "STEP2", Prompt = "검침 실패", Description = "검침 실패 ➡\uFE0F 계량기-단말기 케이블 재연결 후 재시도 \r\n➡\uFE0F 계량기 고장 확인")] 통신시험_검침실패 = 18,

        /// <summary>
        /// Prompt holds the whole sentence about the serial-number mismatch, so it is longer than
        /// the usual short section label.
        /// </summary>
        [Display(Name = "기물번호(계량기번호,고유번호) 불일치", GroupName = "STEP2", Prompt = "'신규 계량기 정보'와 '통신조회' 기물번호 불일치", Description = "➡\uFE0F 신규 계량기에 연결된 단말기 인지 재확인 \r\n➡\uFE0F '스캔 기물번호'와 외관 '각인 기물번호' 재확인")] 신규계량기정보_통신조회_기물번호불일치 = 19,

        //STEP3 > 3 지도 Check
        [Display(Name = "좌표 정보 오류", GroupName = "STEP3", Prompt = "좌표 정보 오류", Description = "➡\uFE0F 지도위치 조정으로 좌표 재설정")] 좌표정보오류 = 20,
        /// <summary>
        /// This member shares its Description with 좌표정보오류 (20) and is distinguished by Name.
        /// </summary>
        [Display(Name = "주소/좌표의 타지역 설정", GroupName = "STEP3", Prompt = "주소/좌표의 타지역 설정", Description = "➡\uFE0F 지도위치 조정으로 좌표 재설정")] 주소_좌표의타지역설정 = 21,

        //STEP4 > 4 작업사진 등록
        [Display(Name = "작업사진 미등록", GroupName = "STEP4", Prompt = "작업사진 미등록" , Description = "➡\uFE0F 작업사진 미등록")] 작업사진미등록 = 22,
        [Display(Name = "작업사진 미등록", GroupName = "STEP4", Prompt = "작업사진1 미등록(철거계량기)", Description = "➡\uFE0F 작업사진1 미등록(철거계량기)")] 작업사진미등록_1 = 23,
        [Display(Name = "작업사진 미등록", GroupName = "STEP4", Prompt = "작업사진2 미등록(철거지침/기물번호)", Description = "➡\uFE0F 작업사진2 미등록(철거지침/기물번호)")] 작업사진미등록_2 = 24,
        [Display(Name = "작업사진 미등록", GroupName = "STEP4", Prompt = "작업사진3 미등록(신규계량기, 계량기함전경)", Description = "➡\uFE0F 작업사진3 미등록(신규계량기, 계량기함전경)")] 작업사진미등록_3 = 25,
        [Display(Name = "작업사진 미등록", GroupName = "STEP4", Prompt = "작업사진4 미등록(설치지침/기물번호, 주소/호수)", Description = "➡\uFE0F 작업사진4 미등록(설치지침/기물번호, 주소/호수)")] 작업사진미등록_4 = 26,
        [Display(Name = "작업사진 미등록", GroupName = "STEP4", Prompt = "작업사진5 미등록(계량기함전경)", Description = "➡\uFE0F 작업사진5 미등록(계량기함전경)")] 작업사진미등록_5 = 27,
        [Display(Name = "작업사진 미등록", GroupName = "STEP4", Prompt = "작업사진6 미등록(주소/호수)", Description = "➡\uFE0F 작업사진6 미등록(주소/호수)")] 작업사진미등록_6 = 28,
        /// <summary>
        /// The Prompt and Description state that at least one evidence photo is required.
        /// </summary>
        [Display(Name = "증적사진 미등록", GroupName = "STEP4", Prompt = "최소 1장 필수", Description = "➡\uFE0F 최소 1장 필수")] 증적사진미등록 = 29,
        /// <summary>
        /// Prompt holds the section label "4 작업사진 등록", as the summary members of other steps do.
        /// </summary>
        [Display(Name = "작업/증적사진 미등록", GroupName = "STEP4", Prompt = "4 작업사진 등록", Description = "➡\uFE0F 작업/증적사진 미등록")] 작업증적사진미등록 = 30,
        
        //STEP5 > 5-1. 결과 관리
        [Display(Name = "장애사유 미등록", GroupName = "STEP5", Prompt = "5-1 결과 관리", Description = "➡\uFE0F 장애사유 미등록")] 장애사유미등록 = 31,
        /// <summary>
        /// All four STEP5 result-management members (31–34) share the Prompt "5-1 결과 관리".
        /// </summary>
        [Display(Name = "처리항목 미등록", GroupName = "STEP5", Prompt = "5-1 결과 관리", Description = "➡\uFE0F 처리항목 미등록")] 처리항목미등록 = 32,
        [Display(Name = "특이사항 미등록", GroupName = "STEP5", Prompt = "5-1 결과 관리", Description = "➡\uFE0F 특이사항 미등록")] 특이사항미등록 = 33,
        [Display(Name = "특이내용 미등록", GroupName = "STEP5", Prompt = "5-1 결과 관리", Description = "➡\uFE0F 특이내용 미등록")] 특이내용미등록 = 34,

        //STEP1 > 1-1 단말기 확인
        [Display(Name = "단말기 조회 키워드 이상", GroupName = "STEP1", Prompt = "1-1 단말기 확인", Description = "➡\uFE0F 키워드 ({0}자 이상) 입력 후 재시도")] 단말기조회키워드이상 = 35,
        /// <summary>
        /// These STEP1 device-check members (35–41) follow the STEP5 values. Their step can be read
        /// only from GroupName.
        /// </summary>
        [Display(Name = "미등록 단말기 사용", GroupName = "STEP1", Prompt = "1-1 단말기 확인", Description = "➡\uFE0F 단말기 교체후 재시도 \r\n➡\uFE0F PC Client에서 단말기 등록 후 재시도")] 미등록단말기사용 = 36,
        [Display(Name = "다른 수용가에서 사용중인 단말기", GroupName = "STEP1", Prompt = "1-1 단말기 확인", Description = "➡\uFE0F 다른 수용가에서 사용중인 단말기")] 다른수용가에서사용중인단말기 = 37,
        [Display(Name = "스캔 정보 포맷 오류", GroupName = "STEP1", Prompt = "1-1 단말기 확인", Description = "스캔/통신정보: [{0}]")] 스캔정보포맷오류 = 38,
        [Display(Name = "스캔 정보 / QR 코드 / NFC 통신 포맷 오류", GroupName = "STEP1", Prompt = "1-1 단말기 확인", Description = "스캔/통신정보: [{0}]")] 스캔정보_QR코드_NFC통신포맷오류 = 39,
        /// <summary>
        /// The Name "기타 오류" also appears on 기타오류_STEP2. The identifier suffix and GroupName
        /// separate them, and this one takes a {0} argument in its Description.
        /// </summary>
        [Display(Name = "기타 오류", GroupName = "STEP1", Prompt = "1-1 단말기 확인", Description = "➡\uFE0F 재시도 후 반복 시, \r\n기술지원 연락({0})")] 기타오류_STEP1 = 40,
        [Display(Name = "단말기 타입 불일치", GroupName = "STEP1", Prompt = "1-1 단말기 확인", Description = "➡\uFE0F 단말기교체후 재시도 \r\n➡\uFE0F'확인후 그대로 진행' 클릭 후 진행")] 단말기타입불일치 = 41,

        //STEP2 > 2 통신 시험
        [Display(Name = "서버로 수신된 데이터 없음", GroupName = "STEP2", Prompt = "2-0 통신 시험", Description = "단말기 교체, 혹은 리셋 후 재시도 ➡\uFE0F '증적 작업사진' 1장이상 등록 후 '설치보류/AS점검 저장'")] 서버로수신된데이터없음 = 42,
        /// <summary>
        /// The Description is identical to that of 서버로수신된데이터없음 (42).
        /// </summary>
        [Display(Name = "기타 오류", GroupName = "STEP2", Prompt = "2-0 통신 시험", Description = "단말기 교체, 혹은 리셋 후 재시도 ➡\uFE0F '증적 작업사진' 1장이상 등록 후 '설치보류/AS점검 저장'")] 기타오류_STEP2 = 43,
        /// <summary>
        /// The 12-hour limit appears only in the Name text. The 1-hour limit of the next member is
        /// likewise text only.
        /// </summary>
        [Display(Name = "(서버)수신 시간 이상(12시간 초과)", GroupName = "STEP2", Prompt = "2-1 시간 확인", Description = "➡\uFE0F 현재 아닌, 이전 시험/통신 확인 건 우려 ➡\uFE0F 단말기 교체, 혹은 리셋 후 재시도")] 수신시간이상 = 44,
        [Display(Name = "검침(리셋) 시간 이상(1시간 초과)", GroupName = "STEP2", Prompt = "2-1 시간 확인", Description = "➡\uFE0F 현재 아닌, 공장 시험/다른 시험 확인 건 우려 ➡\uFE0F 단말기 교체, 혹은 리셋 후 재시도")] 검침_리셋시간이상 = 45,
        [Display(Name = "서버 수신 데이터에 검침값 없음", GroupName = "STEP2", Prompt = "2-2 검침값 확인", Description = "➡\uFE0F 계량기 결선 확인, 혹은 리셋 후 재시도 ➡\uFE0F 계량기 고장 확인")] 서버수신데이터에검침값없음 = 46,
        [Display(Name = "현장 지침 미입력", GroupName = "STEP2", Prompt = "2-2 검침값 확인", Description = "➡\uFE0F 현장 계량기 지침값 확인 후 입력")] 현장지침미입력 = 47,
        [Display(Name = "시험/요금시스템 기물번호 불일치", GroupName = "STEP2", Prompt = "2-3 계량기 기물번호 확인", Description = "➡\uFE0F 해당수전의 계량기 위치 재확인 ➡\uFE0F '확인 후 그대로 진행' 클릭 후 진행")] 시험_요금시스템기물번호불일치 = 48,

        //STEP5 > 5-2 회수 관리
        [Display(Name = "단말기회수여부 미등록", GroupName = "STEP5", Prompt = "5-2 회수 관리", Description = "➡\uFE0F 단말기회수여부 미등록")] 단말기회수여부미등록 = 49,
        /// <summary>
        /// The return-management members (49–51) are STEP5 like 31–34 but use Prompt "5-2 회수 관리".
        /// </summary>
        [Display(Name = "단말기반납처 미등록", GroupName = "STEP5", Prompt = "5-2 회수 관리", Description = "➡\uFE0F 단말기반납처 미등록")] 단말기반납처미등록 = 50,
        [Display(Name = "단말기반납처 미입력(직접입력)", GroupName = "STEP5", Prompt = "5-2 회수 관리", Description = "➡\uFE0F 단말기반납처 미입력(직접입력)")] 단말기반납처미입력_직접입력 = 51,
    }
}
