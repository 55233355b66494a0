/*
 * Declares value sets for revision job kinds, search and period filters, device status codes, save
 * modes and Excel column keys. Most members carry a DataAnnotations Display attribute, usually
 * with GroupName RELEASE, so labels are read by reflection rather than ToString. Several enums
 * reuse member names with different numbers, so an integer cast between them can change the
 * meaning. SearchFilterType is the only bit-flag set.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace LanvoRix
{
    /// <summary>
    /// With no explicit numbers, members count from 0 in declaration order, so REVISION_BASIC is 10
    /// and RM_UNIT_CTN is 22. Inserting or reordering a member renumbers every later one, which
    /// changes any value already stored or sent as an integer. There are no Display attributes, so
    /// ToString gives the only text.
    /// </summary>
    public enum RevisionDataType
    {
        TAX_GIVE_GUMCHIM,
        TAX_REF_GUMCHIM,
        TAX_SUYONGGA,
        COMM_STATUS_HO,
        COMM_STATUS_DA,

        TAX_CODE,
        TAX_CODE_BEMD,
        TAX_CODE_EMD,
        TAX_CODE_METERMAN,
        TAX_CODE_MODEL,


        REVISION_BASIC,
        REVISION_REGULAR,

        REVISION_HO,
        REVISION_DA,

        REVISION_HO_FULL,       // 개별전체동기화
        REVISION_DA_FULL,       // 개별전체동기화

        ABNORMAL_DA,

        TAX_SEND_HO,
        TAX_SEND_DA,

        IMG_SHRINK,

        GET_GIS,

        TAX_SUYONGGA_RM_STATUS, // 원격/일반검침 상태, U2IoT 연결일시  
        RM_UNIT_CTN             // U2iOT 단말기 CTN 정보 조회
    }

    /// <summary>
    /// 원격 단말기 정보 TargetTypeDesc
    /// </summary>
    public enum RmAssetCommChargeType
    {
        /// <summary>
        /// NONE is 0, the value of an unset field, and the other members run 1 to 4 in order.
        /// RmAssetItemType has the same names and numbers, so a cast between the two keeps the
        /// member, but an integer cast of EntityId (4) to RmUnitSearchType lands on
        /// DEVICE_LOGGER_KEY.
        /// </summary>
        [Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "미선택")]
        NONE,

        [Display(Name = "UUID/IMEI", GroupName = "RELEASE", Prompt = "", Description = "UUID/IMEI")]
        UUID_IMEI,  // NB=UUID, LORA:IMEI

        [Display(Name = "일련번호", GroupName = "RELEASE", Prompt = "", Description = "일련번호")]
        SerialNo,   // 공통

        [Display(Name = "CTN", GroupName = "RELEASE", Prompt = "", Description = "통신가입자 관리를 위한 전화번호")]
        CTN,        // NB=CTN

        [Display(Name = "EntityID/TargetSeq", GroupName = "RELEASE", Prompt = "", Description = "데이터로거 단말기 식별코드")]
        EntityId    // LORA:ENTITY또는 AMR의 TargetSeq
    }

    public enum RmAssetDateType
    {
        [Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "미선택")]
        NONE,

        [Display(Name = "단말기 등록일", GroupName = "RELEASE", Prompt = "", Description = "단말기 자산으로의 등록일")]
        단말기등록일,

        [Display(Name = "단말기 설치일", GroupName = "RELEASE", Prompt = "", Description = "설치현황:설치완료 변경일. 설치완료일")]
        단말기설치일,
    }

    /// <summary>
    /// 계량기 일괄등록/미일치 관련 공통 사용
    /// 모바일연계/원격 통신모듈 엑셀데이터 업로드 공통 사용으로 변경
    /// </summary>
    public enum RmAssetItemType
    {
        [Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "미선택")]
        NONE,

        [Display(Name = "UUID/IMEI", GroupName = "RELEASE", Prompt = "", Description = "UUID/IMEI")]
        UUID_IMEI,  // NB=UUID, LORA:IMEI

        [Display(Name = "일련번호", GroupName = "RELEASE", Prompt = "", Description = "일련번호")]
        SerialNo,   // 공통

        [Display(Name = "CTN", GroupName = "RELEASE", Prompt = "", Description = "통신가입자 관리를 위한 전화번호")]
        CTN,        // NB=CTN

        [Display(Name = "EntityID/TargetSeq", GroupName = "RELEASE", Prompt = "", Description = "데이터로거 단말기 식별코드")]
        EntityId    // LORA:ENTITY또는 AMR의 TargetSeq
    }

    /// <summary>
    /// 원격 일괄등록 관련 공통 사용
    /// </summary>
    public enum RmDefectExpirationChgType
    {
        /// <summary>
        /// NONE is the default 0, and the four reasons are pinned to 1 to 4 explicitly, so
        /// reordering the declarations does not change their stored numbers.
        /// </summary>
        [Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "없음")]
        NONE = 0,
        [Display(Name = "단말기 등록", GroupName = "RELEASE", Prompt = "", Description = "하자만료일 변경사유:단말기 등록")]
        등록 = 1,
        [Display(Name = "준공", GroupName = "RELEASE", Prompt = "", Description = "하자만료일 변경사유:준공")]
        준공 = 2,
        [Display(Name = "일괄변경", GroupName = "RELEASE", Prompt = "", Description = "하자만료일 변경사유:일괄변경")]
        일괄변경 = 3,
        [Display(Name = "임의변경", GroupName = "RELEASE", Prompt = "", Description = "하자만료일 변경사유:임의변경")]
        임의변경 = 4
    }
    /// <summary>
    /// 원격 단말기 하자만료일 검색 관련 공통 사용
    /// </summary>
    public enum RmDefectExpirationFilterType
    {
        /// <summary>
        /// 전체 is 0 here, so an unset filter field already selects it, while in RmProhibitFlag and
        /// RmWorkerType 전체 is 999.
        /// </summary>
        [Display(Name = "전체", GroupName = "RELEASE", Prompt = "", Description = "하자만료일 검색기준:전체")]
        전체 = 0,
        [Display(Name = "적용 하자만료일", GroupName = "RELEASE", Prompt = "", Description = "하자만료일 검색기준:적용 하자만료일")]
        적용하자만료일 = 1,
        [Display(Name = "등록 하자만료일", GroupName = "RELEASE", Prompt = "", Description = "하자만료일 검색기준:등록 하자만료일")]
        등록하자만료일 = 2,
    }

    /// <summary>
    /// 내용연한: 24개월 이내, 18개월 이내, 12개월 이내, 6개월 이내, 3개월 이내, 연한초과
    /// </summary>
    public enum RmDurability
    {
        /// <summary>
        /// Numbers rise as the month window shrinks: UNDER_24M is 0 and UNDER_3M is 4, so sorting
        /// by value gives 24, 18, 12, 6, 3. These five have an empty Description, so a label read
        /// from Description is empty and not the Name.
        /// </summary>
        [Display(Name = "24개월 이내", GroupName = "RELEASE", Prompt = "", Description = "")] UNDER_24M = 0,
        [Display(Name = "18개월 이내", GroupName = "RELEASE", Prompt = "", Description = "")] UNDER_18M = 1,
        [Display(Name = "12개월 이내", GroupName = "RELEASE", Prompt = "", Description = "")] UNDER_12M = 2,
        [Display(Name = "6개월 이내", GroupName = "RELEASE", Prompt = "", Description = "")] UNDER_6M = 3,
        [Display(Name = "3개월 이내", GroupName = "RELEASE", Prompt = "", Description = "")] UNDER_3M = 4,
        /// <summary>
        /// OVER_USED jumps to 99 and still sorts after every UNDER_ member; a cast of 5 gives an
        /// undefined value that Enum.IsDefined rejects.
        /// </summary>
        [Display(Name = "연한초과", GroupName = "RELEASE", Prompt = "", Description = "초과사용")] OVER_USED = 99,
    }

    /// <summary>
    /// GroupName here is 없음, not RELEASE, so code that filters members by GroupName RELEASE skips
    /// all three values.
    /// </summary>
    public enum RmExpireStatus
    {
        [Display(Name = "1년이내", GroupName = "없음", Prompt = "", Description = "1년이내")]
        WithinOneYear = 0,
        [Display(Name = "1년초과~3년이내", GroupName = "없음", Prompt = "", Description = "1년초과~3년이내")]
        OneYearToThreeYears = 1,
        [Display(Name = "3년초과", GroupName = "없음", Prompt = "", Description = "3년초과")]
        MoreThanThreeYears = 2
    }

    /// <summary>
    /// 설치정보 관련 공통 사용
    /// </summary>
    public enum RmInstallMngSaveType
    {
        [Display(Name = "설치정보 수정", GroupName = "RELEASE", Prompt = "", Description = "설치정보 수정")]
        설치정보수정 = 0,
        [Display(Name = "설치완료 저장", GroupName = "RELEASE", Prompt = "", Description = "설치완료 저장")]
        설치완료저장 = 1,
        [Display(Name = "단말기 재등록", GroupName = "RELEASE", Prompt = "", Description = "단말기 재등록")]
        단말기재등록 = 2,
        [Display(Name = "설치보류 저장", GroupName = "RELEASE", Prompt = "", Description = "설치보류 저장")]
        설치보류저장 = 3,
        [Display(Name = "AS점검 저장", GroupName = "RELEASE", Prompt = "", Description = "AS점검 저장")]
        AS점검저장 = 4
    }

    /// <summary>
    /// 설치일, 폐기일, 해지일 검색기준
    /// </summary>
    public enum RmPeriodFilterType
    {
        [Display(Name = "설치일", GroupName = "RELEASE", Prompt = "", Description = "단말기검색기준일:설치일")]
        설치일 = 0,
        [Display(Name = "폐기일", GroupName = "RELEASE", Prompt = "", Description = "단말기검색기준일:폐기일")]
        폐기일 = 1,
        [Display(Name = "해지일", GroupName = "RELEASE", Prompt = "", Description = "단말기검색기준일:해지일")]
        해지일 = 2
    }

    /// <summary>
    /// 원격사업 지정금지 관련 공통 사용
    /// </summary>
    public enum RmProhibitFlag
    {
        /// <summary>
        /// 0 and 1 are the two states and 전체 = 999 lies outside them, so a test like value != 0
        /// counts 전체 as 원격사업지정금지.
        /// </summary>
        [Display(Name = "원격사업 지정금지 해제", GroupName = "RELEASE", Prompt = "", Description = "원격사업 지정금지 해제")]
        원격사업지정금지해제 = 0,
        [Display(Name = "원격사업 지정금지", GroupName = "RELEASE", Prompt = "", Description = "원격사업 지정금지")]
        원격사업지정금지 = 1,
        [Display(Name = "전체", GroupName = "RELEASE", Prompt = "", Description = "전체")]
        전체 = 999
    }

    /// <summary>
    /// 즉시 통신현황 체크 결과 구분
    /// </summary>
    public enum RmStatusType
    {
        [Display(Name = "미등록", GroupName = "없음", Prompt = "", Description = "미등록")]
        미등록 = 0,
        [Display(Name = "미설치", GroupName = "없음", Prompt = "", Description = "미설치")]
        미설치 = 1,
    }

    /// <summary>
    /// 신규 원격대상 수량 평가 한계
    /// </summary>
    public enum RmTargetChangeStatus
    {
        /// <summary>
        /// Each member pairs a period with a change kind: value / 2 gives the period (0 day, 1
        /// week, 2 month) and value % 2 gives the RmTargetChangeType. For example, RECENT_WEEK_DEL
        /// = 3 gives 3 / 2 = 1 (week) and 3 % 2 = 1 (DEL).
        /// </summary>
        [Display(Name = "최근(어제/오늘) 신규 수량", GroupName = "RELEASE", Prompt = "", Description = "최근(어제/오늘) 신규수량")]
        RECENT_DAY_ADD = 0,

        [Display(Name = "최근(어제/오늘) 제외 수량", GroupName = "RELEASE", Prompt = "", Description = "최근(어제/오늘) 제외수량")]
        RECENT_DAY_DEL = 1,

        [Display(Name = "최근 1주 신규 수량", GroupName = "RELEASE", Prompt = "", Description = "최근(1주) 신규수량")]
        RECENT_WEEK_ADD = 2,

        [Display(Name = "최근 1주 제외 수량", GroupName = "RELEASE", Prompt = "", Description = "최근(1주) 제외수량")]
        RECENT_WEEK_DEL = 3,

        [Display(Name = "최근 1개월 신규 수량", GroupName = "RELEASE", Prompt = "", Description = "최근(금월) 신규수량")]
        RECENT_MONTH_ADD = 4,

        [Display(Name = "최근 1개월 제외 수량", GroupName = "RELEASE", Prompt = "", Description = "최근(금월) 제외수량")]
        RECENT_MONTH_DEL = 5,
    }

    /// <summary>
    /// ADD 0 and DEL 1 equal the low bit of each RmTargetChangeStatus value.
    /// </summary>
    public enum RmTargetChangeType
    {
        [Display(Name = "신규", GroupName = "RELEASE", Prompt = "", Description = "신규")]
        ADD = 0,

        [Display(Name = "제외", GroupName = "RELEASE", Prompt = "", Description = "제외")]
        DEL = 1
    }

    /// <summary>
    /// 단말기 자산관리 폐기파일 형식
    /// </summary>
    public enum RmUnitCancelFormat
    {
        [Display(Name = "통신타입별 엑셀파일 생성", GroupName = "없음", Prompt = "", Description = "통신타입별 엑셀파일 생성")]
        통신타입 = 0,
        [Display(Name = "통신타입/단말기업체별 엑셀파일 생성", GroupName = "없음", Prompt = "", Description = "통신타입/단말기업체별 엑셀파일 생성")]
        통신타입_단말기업체 = 1,
    }

    /// <summary>
    /// 단말기 자산관리 폐기 대상 선택
    /// </summary>
    public enum RmUnitCancelType
    {
        [Display(Name = "선택 전체 출력", GroupName = "없음", Prompt = "", Description = "선택 전체 출력")]
        전체 = 0,
        [Display(Name = "통신해지 미완료만 출력", GroupName = "없음", Prompt = "", Description = "통신해지 미완료만 출력")]
        통신해지_미완료 = 1,
    }

    /// <summary>
    /// 단말기 등록/변경/폐기
    /// </summary>
    public enum RmUnitChangeCountType
    {
        /// <summary>
        /// The four counts are numbered 0 to 3 with no gaps, so an array indexed by them needs
        /// length 4.
        /// </summary>
        [Display(Name = "신규등록", GroupName = "없음", Prompt = "", Description = "신규등록(단말기 업로드 완료)")]
        신규등록 = 0,
        [Display(Name = "자산취소", GroupName = "없음", Prompt = "", Description = "자산취소(단말기 등록 취소)")]
        자산취소 = 1,
        [Display(Name = "폐기처리", GroupName = "없음", Prompt = "", Description = "폐기처리(불용, 분실)")]
        폐기처리 = 2,
        [Display(Name = "통신해지", GroupName = "없음", Prompt = "", Description = "통신해지")]
        통신해지 = 3,
    }

    /// <summary>
    /// 원격계량시스템 즉시 접속상태 체크 및 단말기 자산 연결상태(장시간 단말기수집 기준)
    /// 원격사업지역의 할당된 단말기에 대한 점검목적임. 담당자 상태점검 표시. 
    /// </summary>
    public enum RmUnitCommStatus
    {
        /// <summary>
        /// The names match RmUnitConnectionStatus but the numbers do not: 통신실패 is 1 here and 3
        /// there, and 수신실패 is 2 here and 1 there. An integer cast from here turns 통신실패 (1) into
        /// 수신실패, so convert by name with Enum.Parse. 정상 is 0, so an unset field reads as 정상.
        /// </summary>
        [Display(Name = "정상", GroupName = "RELEASE", Prompt = "", Description = "정상")]
        정상 = 0,
        [Display(Name = "통신실패", GroupName = "RELEASE", Prompt = "", Description = "통신실패")]
        통신실패 = 1,
        [Display(Name = "수신실패", GroupName = "RELEASE", Prompt = "", Description = "수신실패")]
        수신실패 = 2,
        [Display(Name = "검침실패", GroupName = "RELEASE", Prompt = "", Description = "검침실패")]
        검침실패 = 3,
    }

    /// <summary>
    /// 원격계량시스템 즉시 접속상태 체크 및 단말기 자산 연결상태(장시간 단말기수집 기준)
    /// 원격사업지역의 할당된 단말기에 대한 점검목적임. 담당자 상태점검 표시. 
    /// </summary>
    public enum RmUnitConnectionStatus
    {
        /// <summary>
        /// No Display attributes, so labels come from ToString. Values climb from 미설치 (-1) to 정상
        /// (4). default(RmUnitConnectionStatus) is 알수없음 (0), not 미설치, and value 4 has no member in
        /// RmUnitCommStatus, which ends at 3.
        /// </summary>
        미설치 = -1,
        알수없음 = 0,
        수신실패 = 1,
        검침실패 = 2,
        통신실패 = 3,
        정상 = 4
    }

    /// <summary>
    /// 단말기등록 엑셀 칼럼명
    /// </summary>
    public enum RmUnitExcelUploadHeader
    {
        /// <summary>
        /// Values 0 to 21 run without gaps, so Enum.GetValues returns them in column order and
        /// Display Name carries the header text. Only 단말기일련번호 has a Description (underscore) that
        /// differs from its Name (space), so a header matched by Description fails for that column
        /// alone.
        /// </summary>
        [Display(Name = "단말기 일련번호", GroupName = "RELEASE", Prompt = "", Description = "단말기_일련번호")]
        단말기일련번호 = 0,
        [Display(Name = "AppID", GroupName = "RELEASE", Prompt = "", Description = "AppID")]
        AppID = 1,
        [Display(Name = "UUID", GroupName = "RELEASE", Prompt = "", Description = "UUID")]
        UUID = 2,
        [Display(Name = "Ukey", GroupName = "RELEASE", Prompt = "", Description = "Ukey")]
        Ukey = 3,
        [Display(Name = "단말기 IMEI", GroupName = "RELEASE", Prompt = "", Description = "단말기 IMEI")]
        단말기IMEI = 4,
        [Display(Name = "단말기 EntitiyID", GroupName = "RELEASE", Prompt = "", Description = "단말기 EntitiyID")]
        단말기EntitiyID = 5,
        [Display(Name = "서비스 SEQ", GroupName = "RELEASE", Prompt = "", Description = "서비스 SEQ")]
        서비스SEQ = 6,
        [Display(Name = "서비스 CODE", GroupName = "RELEASE", Prompt = "", Description = "서비스 CODE")]
        서비스CODE = 7,
        [Display(Name = "서비스 NUM", GroupName = "RELEASE", Prompt = "", Description = "서비스 NUM")]
        서비스NUM = 8,
        [Display(Name = "서버 EntId", GroupName = "RELEASE", Prompt = "", Description = "서버 EntId")]
        서버EntId = 9,
        [Display(Name = "enrmtKey", GroupName = "RELEASE", Prompt = "", Description = "enrmtKey")]
        enrmtKey = 10,
        [Display(Name = "Token", GroupName = "RELEASE", Prompt = "", Description = "Token")]
        Token = 11,
        [Display(Name = "EkId", GroupName = "RELEASE", Prompt = "", Description = "EkId")]
        EkId = 12,
        [Display(Name = "Token IoT Maker ID", GroupName = "RELEASE", Prompt = "", Description = "Token IoT Maker ID")]
        TokenIoTMakerID = 13,
        [Display(Name = "Token IoT Maker PW", GroupName = "RELEASE", Prompt = "", Description = "Token IoT Maker PW")]
        TokenIoTMakerPW = 14,
        [Display(Name = "targetSequence", GroupName = "RELEASE", Prompt = "", Description = "targetSequence")]
        targetSequence = 15,
        [Display(Name = "basic", GroupName = "RELEASE", Prompt = "", Description = "basic")]
        basic = 16,
        [Display(Name = "deviceSequence", GroupName = "RELEASE", Prompt = "", Description = "deviceSequence")]
        deviceSequence = 17,
     
        /// <summary>
        /// Numbering continues past the blank line at 18 to 21, so a new header appended at 22
        /// leaves every existing position unchanged.
        /// </summary>
        [Display(Name = "단말기IoT Maker ID", GroupName = "RELEASE", Prompt = "", Description = "단말기IoT Maker ID")]
        단말기IoTMakerID = 18,
        [Display(Name = "IMEI", GroupName = "RELEASE", Prompt = "", Description = "IMEI")]
        IMEI = 19,
        [Display(Name = "CTN", GroupName = "RELEASE", Prompt = "", Description = "CTN")]
        CTN = 20,

        [Display(Name = "DeviceLoggerKey", GroupName = "RELEASE", Prompt = "", Description = "DeviceLoggerKey")]
        DeviceLoggerKey = 21,
    }

    /// <summary>
    /// 원격단말기 검색조건: UUID, 일련번호, CTN, DeviceLoggerKey
    /// </summary>
    public enum RmUnitSearchType
    {
        /// <summary>
        /// NONE (0) is the value of an unset field. These names use upper snake case, so Enum.Parse
        /// of the RmAssetItemType name SerialNo into this type fails even with ignoreCase, because
        /// SERIAL_NO has an underscore.
        /// </summary>
        [Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "미선택")]
        NONE,

        [Display(Name = "UUID/IMEI", GroupName = "RELEASE", Prompt = "", Description = "UUID/IMEI")]
        UUID_IMEI,  // NB=UUID, LORA:IMEI

        [Display(Name = "일련번호", GroupName = "RELEASE", Prompt = "", Description = "일련번호")]
        SERIAL_NO,   // 공통

        [Display(Name = "CTN", GroupName = "RELEASE", Prompt = "", Description = "CTN")]
        CTN,        // NB=CTN

        [Display(Name = "DeviceLoggerKey", GroupName = "RELEASE", Prompt = "", Description = "DeviceLoggerKey")]
        DEVICE_LOGGER_KEY
    }

    /// <summary>
    /// NONE at 0 is the default until a result is set. A success test has to compare with 수신성공 (1),
    /// since 수신실패 (2) and 기타오류 (3) are also non-zero.
    /// </summary>
    public enum RmUnitTestResult
    {
        [Display(Name = "NONE", GroupName = "RELEASE", Prompt = "", Description = "NONE")]
        NONE = 0,

        [Display(Name = "수신성공", GroupName = "RELEASE", Prompt = "", Description = "수신성공")]
        수신성공 = 1,

        [Display(Name = "수신실패", GroupName = "RELEASE", Prompt = "", Description = "수신실패")]
        수신실패 = 2,

        [Display(Name = "기타오류", GroupName = "RELEASE", Prompt = "", Description = "기타오류")]
        기타오류 = 3,
    }

    /// <summary>
    /// 작업이력 조회 정렬: 수용가번호, 작업등록일
    /// </summary>
    public enum RmUnitWorkHistoryOrderType
    {
        [Display(Name = "수용가번호", GroupName = "RELEASE", Prompt = "", Description = "수용가번호")]
        수용가번호 = 0,

        [Display(Name = "작업등록일", GroupName = "RELEASE", Prompt = "", Description = "작업등록일")]
        작업등록일 = 1,
    }

    public enum RmWorkerMngType
    {
        [Display(Name = "작업자간 대상 관리", GroupName = "RELEASE", Prompt = "", Description = "작업자간 대상 관리")]
        작업자간_대상관리 = 0,

        [Display(Name = "작업자간 대상 초기화", GroupName = "RELEASE", Prompt = "", Description = "작업자간 대상 초기화")]
        작업자간_대상초기화 = 1,
    }

    /// <summary>
    /// 작업자 구분
    /// </summary>
    public enum RmWorkerType
    {
        /// <summary>
        /// The numbers skip 1 and 2, so a cast of 1 or 2 gives an undefined value that ToString
        /// prints as a bare number. 전체 = 999 matches RmProhibitFlag.
        /// </summary>
        [Display(Name = "공동작업", GroupName = "RELEASE", Prompt = "", Description = "공동작업")]
        공동작업자 = 0,

        [Display(Name = "현장작업자", GroupName = "RELEASE", Prompt = "", Description = "현장작업")]
        현장작업자 = 3,

        [Display(Name = "전체", GroupName = "RELEASE", Prompt = "", Description = "전체")]
        전체 = 999
    }

    /// <summary>
    /// This enum shares names with SearchDateType but not numbers: recentThreeDays is 0 here and 1
    /// there. An integer cast from 0 to SearchDateType gives targetDay, not three days, so convert
    /// by name.
    /// </summary>
    public enum SearchDateRange : int
    {
        [Display(Name = "최근 3일", GroupName = "없음", Prompt = "", Description = "기본값")]
        recentThreeDays = 0,

        [Display(Name = "최근 1주일", GroupName = "없음", Prompt = "", Description = "")]
        recentOneWeek = 1,

        [Display(Name = "최근 1개월", GroupName = "없음", Prompt = "", Description = "")]
        recentOneMonth = 2,
    }

    /// <summary>
    /// targetDay = 0 is the default, so a field that is never set means targetDay and not a recent
    /// range.
    /// </summary>
    public enum SearchDateType : int
    {
        [Display(Name = "지정일", GroupName = "없음", Prompt = "", Description = "기본값")]
        targetDay = 0,

        [Display(Name = "최근 3일", GroupName = "없음", Prompt = "", Description = "")]
        recentThreeDays = 1,

        [Display(Name = "최근 7일", GroupName = "없음", Prompt = "", Description = "")]
        recentOneWeek = 2,
    }


    /// <summary>
    /// Members combine with |, so KEYWORD | DATETIME is 2 + 4 = 6, and they are tested with HasFlag
    /// or a mask. NONE is bit 0 (value 1) rather than 0, so it is a separate flag. Bits 3 to 7 are
    /// unused, which puts LOG_TYPE at 256 and SRC_TYPE at 512.
    /// </summary>
    [Flags]
    public enum SearchFilterType
    {
        /// <summary>
        /// 검색 필터 없음
        /// </summary>
        NONE = 1 << 0,

        /// <summary>
        /// 키워드 검색
        /// </summary>
        KEYWORD = 1 << 1,

        /// <summary>
        /// 지정 년월일 검색
        /// </summary>
        DATETIME = 1 << 2,

        /// <summary>
        /// 로그 종류
        /// </summary>
        LOG_TYPE = 1 << 8,

        /// <summary>
        /// 요청 종류
        /// </summary>
        SRC_TYPE = 1 << 9,

        /// <summary>
        /// ALL = 2 + 4 + 256 + 512 = 774, with bit 0 clear, so ALL.HasFlag(NONE) is false while
        /// ALL.HasFlag(KEYWORD) is true.
        /// </summary>
        ALL = KEYWORD | DATETIME | LOG_TYPE | SRC_TYPE,
    }

    /// <summary>
    /// 지역객체 구분
    /// </summary>
    public enum SectionLocGovType
    {
        [Display(Name = "행정동", GroupName = "RELEASE", Prompt = "", Description = "행정동")]
        행정동 = 0,

        [Display(Name = "법정동", GroupName = "RELEASE", Prompt = "", Description = "법정동")]
        법정동 = 1
    }
}
