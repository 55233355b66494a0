/*
 * Lists every screen and command the application can name, one enum member per action, with
 * explicit values that run without gaps from 0 to 232. Each member carries a DataAnnotations
 * Display attribute holding a display label (Name), a grouping key (GroupName), a slash-separated
 * code in Prompt for most business entries, and a path-like Description. The attribute is not
 * visible through the enum value itself. It has to be read by reflection on the member's field,
 * for example
 * typeof(ActionMenuType).GetField(value.ToString()).GetCustomAttribute<DisplayAttribute>().
 * Members are laid out as shared screens, shared commands, the side panel, eight business groups
 * that each open with a header member, the sub panel, and then web page, test and debug entries.
 */
namespace LanvoRix {
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// Has an int underlying type and 233 named members. Because every value is written out, stored
    /// or transmitted numbers keep their meaning only while no value is renumbered; new members
    /// should take 233 and up. Casting any int succeeds: (ActionMenuType)37 is 사업추진종합정보, while
    /// (ActionMenuType)233 gives an unnamed value for which Enum.IsDefined returns false. ToString
    /// returns the identifier, which is often Korean, so it cannot stand in for the Display Name.
    /// </summary>
    public enum ActionMenuType
    {
        /// <summary>
        /// Value 0 is default(ActionMenuType), so an unassigned field, a new array slot or the out
        /// value of a failed Enum.TryParse all read as NONE. Its GroupName "RELEASE" appears on no
        /// other member, so grouping by GroupName leaves it in a group of one.
        /// </summary>
        [Display(Name = "NONE", GroupName = "RELEASE", Prompt = "", Description = "공용화면/메뉴 없음")]
        NONE = 0,
        /// <summary>
        /// Members 1 to 17, plus WEB_PAGE at 228, share GroupName "공용화면". All of them have an empty
        /// Prompt, as every member below 36 does.
        /// </summary>
        [Display(Name = "메인 화면", GroupName = "공용화면", Prompt = "", Description = "공용화면/메인 화면")]
        MAIN = 1,
        [Display(Name = "미니뷰 화면", GroupName = "공용화면", Prompt = "", Description = "공용화면/미니뷰 화면")]
        MINI_VIEW = 2,
        [Display(Name = "로그인 화면", GroupName = "공용화면", Prompt = "", Description = "공용화면/로그인 화면")]
        LOGIN = 3,
        [Display(Name = "로그아웃 화면", GroupName = "공용화면", Prompt = "", Description = "공용화면/로그아웃 화면")]
        LOGOUT = 4,
        [Display(Name = "메뉴 화면", GroupName = "공용화면", Prompt = "", Description = "공용화면/메뉴 화면")]
        MENU = 5,
        [Display(Name = "인증코드 화면", GroupName = "공용화면", Prompt = "", Description = "공용화면/인증코드 입력 화면")]
        AUTHENTICATION = 6,
        [Display(Name = "업데이트 화면", GroupName = "공용화면", Prompt = "", Description = "공용화면/업데이트 화면")]
        UPDATE = 7,
        [Display(Name = "매뉴얼", GroupName = "공용화면", Prompt = "", Description = "공용화면/매뉴얼 화면")]
        MANUAL = 8,
        /// <summary>
        /// MANUAL and MANUAL_WEB are separate values with separate labels, so code that switches on
        /// one does not also handle the other.
        /// </summary>
        [Display(Name = "매뉴얼(웹)", GroupName = "공용화면", Prompt = "", Description = "공용화면/매뉴얼 화면(웹)")]
        MANUAL_WEB = 9,
        [Display(Name = "로그", GroupName = "공용화면", Prompt = "", Description = "공용화면/로그 화면")]
        LOG = 10,
        [Display(Name = "입력 화면", GroupName = "공용화면", Prompt = "", Description = "공용화면/입력 화면")]
        INPUT = 11,
        [Display(Name = "출력 화면", GroupName = "공용화면", Prompt = "", Description = "공용화면/출력 화면")]
        OUTPUT = 12,
        [Display(Name = "메시지 박스", GroupName = "공용화면", Prompt = "", Description = "공용화면/메시지 박스")]
        MESSAGEBOX = 13,
        [Display(Name = "이미지 보기", GroupName = "공용화면", Prompt = "", Description = "공용화면/이미지 보기/다운로드 화면")]
        IMAGE_VIEW = 14,
        /// <summary>
        /// The identifier has no spaces, but the Display Name does ("수용가 검색결과 화면"). Deriving one
        /// from the other by string work gives a different string; read the attribute instead.
        /// </summary>
        [Display(Name = "수용가 검색결과 화면", GroupName = "공용화면", Prompt = "", Description = "공용화면/수용가검색결과 화면")]
        수용가검색결과 = 15,
        [Display(Name = "원격단말기 검색결과 화면", GroupName = "공용화면", Prompt = "", Description = "공용화면/원격단말기검색결과 화면")]
        원격단말기검색결과 = 16,
        /// <summary>
        /// In the identifier an underscore stands where the label has a slash ("결선/리셋방법예시"). Unlike
        /// its neighbours, this Description has no "공용화면/" prefix, so splitting Description on '/'
        /// gives one element here and two for the members around it.
        /// </summary>
        [Display(Name = "결선/리셋방법예시 화면", GroupName = "공용화면", Prompt = "", Description = "결선/리셋방법예시 화면")]
        결선_리셋_방법예시 = 17,
        /// <summary>
        /// GroupName changes to "공용기능" for values 18 to 34. Description keeps the "공용화면/" prefix
        /// through 26 and only switches to "공용기능그룹/" at 27. Grouping by GroupName and grouping by
        /// the Description prefix therefore place 18 to 26 differently; pick one source and use it
        /// throughout.
        /// </summary>
        [Display(Name = "모든 윈도우 종료", GroupName = "공용기능", Prompt = "", Description = "공용화면/모든 윈도우 종료")]
        CLOSE_ALL_WINDOWS = 18,
        [Display(Name = "지정 윈도우 종료", GroupName = "공용기능", Prompt = "", Description = "공용화면/지정 윈도우 종료")]
        CLOSE_WINDOW = 19,
        [Display(Name = "메뉴 화면 종료", GroupName = "공용기능", Prompt = "", Description = "공용화면/메뉴 화면 종료")]
        MENU_CLOSE = 20,
        /// <summary>
        /// The label contains two spaces between "SIDEPANEL" and "닫기", and the three SUBPANEL
        /// labels below do the same. Comparisons against these strings must match the exact
        /// spacing.
        /// </summary>
        [Display(Name = "SIDEPANEL  닫기", GroupName = "공용기능", Prompt = "", Description = "공용화면/SIDEPANEL 화면 닫기")]
        SIDEPANEL_CLOSE = 21,
        [Display(Name = "SUBPANEL  닫기", GroupName = "공용기능", Prompt = "", Description = "공용화면/SUBPANEL 화면 닫기")]
        SUBPANEL_CLOSE = 22,
        [Display(Name = "SUBPANEL  보이기", GroupName = "공용기능", Prompt = "", Description = "공용화면/SUBPANEL 화면 보이기")]
        SUBPANEL_SHOW = 23,
        [Display(Name = "SUBPANEL  숨기기", GroupName = "공용기능", Prompt = "", Description = "공용화면/SUBPANEL 화면 숨기기")]
        SUBPANEL_HIDE = 24,
        /// <summary>
        /// Name and Description here, and Name on RELOAD_DATA, end with spaces. The attribute hands
        /// the strings back as written, so exact-match lookups or trimmed comparisons have to allow
        /// for this.
        /// </summary>
        [Display(Name = "엑셀 내보내기 ", GroupName = "공용기능", Prompt = "", Description = "공용화면/엑셀 내보내기  ")]
        EXPORT_EXCEL = 25,
        [Display(Name = "데이터 갱신 ", GroupName = "공용기능", Prompt = "", Description = "공용화면/데이터 갱신 ")]
        RELOAD_DATA = 26,
        /// <summary>
        /// 관심그룹 through 버전이력 (27 to 34) form one run with the Description prefix "공용기능그룹/"; they
        /// are the last shared commands before the side panel.
        /// </summary>
        [Display(Name = "관심그룹", GroupName = "공용기능", Prompt = "", Description = "공용기능그룹/관심그룹")]
        관심그룹 = 27,
        [Display(Name = "수용가검색", GroupName = "공용기능", Prompt = "", Description = "공용기능그룹/수용가검색")]
        수용가검색 = 28,
        [Display(Name = "카카오톡", GroupName = "공용기능", Prompt = "", Description = "공용기능그룹/카카오톡")]
        카카오톡 = 29,
        [Display(Name = "화면캡쳐", GroupName = "공용기능", Prompt = "", Description = "공용기능그룹/화면캡쳐")]
        화면캡쳐 = 30,
        [Display(Name = "고객지원", GroupName = "공용기능", Prompt = "", Description = "공용기능그룹/고객지원")]
        고객지원 = 31,
        [Display(Name = "공지사항", GroupName = "공용기능", Prompt = "", Description = "공용기능그룹/공지사항")]
        공지사항 = 32,
        [Display(Name = "홈페이지", GroupName = "공용기능", Prompt = "", Description = "공용기능그룹/홈페이지")]
        홈페이지 = 33,
        [Display(Name = "버전이력", GroupName = "공용기능", Prompt = "", Description = "공용기능그룹/버전이력")]
        버전이력 = 34,
        /// <summary>
        /// SIDEPANEL has its own GroupName "사이드패널" and an empty Prompt. It is the last member
        /// before the first business group, so all values 36 to 221 lie after it.
        /// </summary>
        [Display(Name = "SIDEPANEL", GroupName = "사이드패널", Prompt = "", Description = "기본메뉴그룹(사이드패널)")]
        SIDEPANEL = 35,
        /// <summary>
        /// First group header and first member with a Prompt. From here through 221, most Prompts
        /// hold three segments joined by '/'. "GROUP_MENU/고객사/ALL".Split('/') gives ["GROUP_MENU",
        /// "고객사", "ALL"]. In this range the first segment is one of GROUP_MENU, TOTAL_MENU,
        /// NO_TOTAL_MENU, MENU or NO_MENU. The second is ALL, 고객사 or 개발사, and the third is ALL or
        /// 슈퍼관리자. Each of the eight groups opens with a GROUP_MENU member.
        /// </summary>
        [Display(Name = "사업관리", GroupName = "사업관리", Prompt = "GROUP_MENU/고객사/ALL", Description = "사업관리그룹")]
        사업관리 = 36,
        /// <summary>
        /// Within the 사업관리 group, the two TOTAL_MENU entries follow the header directly, and the
        /// NO_MENU and MENU entries come after them. The same header, TOTAL_MENU, then the rest
        /// order repeats in the later groups, though 검침관리 and 유지관리 place an NO_TOTAL_MENU entry
        /// before theirs.
        /// </summary>
        [Display(Name = "사업추진 종합정보", GroupName = "사업관리", Prompt = "TOTAL_MENU/고객사/ALL", Description = "사업관리/사업추진종합정보")]
        사업추진종합정보 = 37,
        [Display(Name = "사업관리 종합정보", GroupName = "사업관리", Prompt = "TOTAL_MENU/고객사/ALL", Description = "사업관리/사업관리종합정보")]
        사업관리종합정보 = 38,
        /// <summary>
        /// Members with a suffix after an underscore (39 to 42 here) extend the name of the member
        /// before them. Only the names and the Description path show the link; the enum holds no
        /// parent reference, so any parent and child relation must be rebuilt from these strings or
        /// hard-coded.
        /// </summary>
        [Display(Name = "사업관리 종합정보 사업", GroupName = "사업관리", Prompt = "NO_MENU/고객사/ALL", Description = "사업관리/사업관리종합정보/사업구분")]
        사업관리종합정보_사업구분 = 39,
        [Display(Name = "사업관리 종합정보 업체", GroupName = "사업관리", Prompt = "NO_MENU/고객사/ALL", Description = "사업관리/사업관리종합정보/업체구분")]
        사업관리종합정보_업체구분 = 40,
        [Display(Name = "사업관리 종합정보 통신타입", GroupName = "사업관리", Prompt = "NO_MENU/고객사/ALL", Description = "사업관리/사업관리종합정보/통신타입구분")]
        사업관리종합정보_통신타입구분 = 41,
        [Display(Name = "사업관리종합정보 프로토콜", GroupName = "사업관리", Prompt = "NO_MENU/고객사/ALL", Description = "사업관리/사업관리종합정보/프로토콜구분")]
        사업관리종합정보_프로토콜구분 = 42,
        [Display(Name = "사업관리 업무게시판", GroupName = "사업관리", Prompt = "NO_MENU/고객사/ALL", Description = "사업관리/사업관리업무게시판")]
        사업관리업무게시판 = 43,
        [Display(Name = "사업관리 업무게시판 상세보기", GroupName = "사업관리", Prompt = "NO_MENU/고객사/ALL", Description = "사업관리/사업관리업무게시판상세보기")]
        사업관리업무게시판_상세보기 = 44,
        [Display(Name = "사업관리 업무게시판 추가수정", GroupName = "사업관리", Prompt = "NO_MENU/고객사/ALL", Description = "사업관리/사업관리업무게시판추가수정")]
        사업관리업무게시판_추가수정 = 45,
        /// <summary>
        /// 사업정보등록관리 carries MENU while its detail view at 47 carries NO_MENU. Parent and detail
        /// pairs across the enum often differ in this first segment in the same way.
        /// </summary>
        [Display(Name = "사업정보 등록관리", GroupName = "사업관리", Prompt = "MENU/고객사/ALL", Description = "사업관리/사업정보등록관리(등록/수정)")]
        사업정보등록관리 = 46,
        [Display(Name = "사업정보 등록관리 - 상세보기", GroupName = "사업관리", Prompt = "NO_MENU/고객사/ALL", Description = "사업관리/사업정보등록관리(상세보기)")]
        사업정보등록관리_상세보기 = 47,
        /// <summary>
        /// The 설치관리 header uses ALL in the second segment where 사업관리 used 고객사. The second segment
        /// is set per member and is not inherited from the group header, as 설치현황종합정보 just below
        /// shows.
        /// </summary>
        [Display(Name = "설치관리", GroupName = "설치관리", Prompt = "GROUP_MENU/ALL/ALL", Description = "설치관리그룹")]
        설치관리 = 48,
        [Display(Name = "설치현황 종합정보", GroupName = "설치관리", Prompt = "TOTAL_MENU/고객사/ALL", Description = "설치관리그룹/설치현황종합정보")]
        설치현황종합정보 = 49,
        [Display(Name = "설치현황 상세내역", GroupName = "설치관리", Prompt = "MENU/ALL/ALL", Description = "설치관리그룹/설치현황상세내역")]
        설치현황상세내역 = 50,
        [Display(Name = "작업진행 트렌드", GroupName = "설치관리", Prompt = "MENU/고객사/ALL", Description = "설치관리그룹/작업진행현황트렌드")]
        작업진행트렌드 = 51,
        /// <summary>
        /// The Description here and at 113 ends with a trailing comma. Splitting the Description on
        /// '/' leaves that comma attached to the last element.
        /// </summary>
        [Display(Name = "사업별 수용가 등록관리(신규등록)", GroupName = "설치관리", Prompt = "MENU/고객사/ALL", Description = "설치관리그룹/사업별수용가등록관리-신규등록,")]
        사업별수용가등록관리_신규등록 = 52,
        [Display(Name = "사업별 수용가 등록관리(등록취소)", GroupName = "설치관리", Prompt = "MENU/고객사/ALL", Description = "설치관리그룹/사업별수용가등록관리-등록취소,")]
        사업별수용가등록관리_등록취소 = 53,
        [Display(Name = "단말기 설치정보", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "설치관리그룹/단말기 설치정보")]
        단말기설치정보 = 54,
        [Display(Name = "단말기 교체목록 업로드이력", GroupName = "설치관리", Prompt = "NO_MENU/고객사/ALL", Description = "설치관리그룹/단말기교체목록업로드이력")]
        단말기교체목록업로드이력 = 55,
        [Display(Name = "사업별 준공관리", GroupName = "설치관리", Prompt = "MENU/고객사/ALL", Description = "설치관리그룹/사업별준공관리")]
        사업별준공관리 = 56,
        [Display(Name = "기간별 사진저장(단말기)", GroupName = "설치관리", Prompt = "MENU/ALL/ALL", Description = "설치관리그룹/준공사진저장(기간별)")]
        준공사진저장_기간별 = 57,
        [Display(Name = "준공현황 보고서", GroupName = "설치관리", Prompt = "NO_MENU/고객사/ALL", Description = "설치관리그룹/준공현황보고서(출력)")]
        준공현황보고서 = 58,
        [Display(Name = "작업진행 GIS상황판", GroupName = "설치관리", Prompt = "MENU/고객사/ALL", Description = "설치관리그룹/단말기작업진행GIS상황판")]
        단말기작업진행GIS상황판 = 59,
        [Display(Name = "원격단말기 작업자별 등록관리", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "설치관리그룹/원격단말기작업자별등록관리")]
        원격단말기작업자별등록관리 = 60,
        [Display(Name = "원격단말기 작업자간 대상관리", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "설치관리그룹/원격단말기작업자간대상관리")]
        원격단말기작업자간대상관리 = 61,
        [Display(Name = "원격단말기 작업자간 대상관리(작업자간대상관리)", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "설치관리그룹/원격단말기작업자간대상관리(작업자간대상관리)")]
        원격단말기작업자간대상관리_작업자간대상관리 = 62,
        [Display(Name = "원격단말기 작업자간 대상관리(작업자대상초기화)", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "설치관리그룹/원격단말기작업자간대상관리(작업자대상초기화)")]
        원격단말기작업자간대상관리_작업자대상초기화 = 63,
        [Display(Name = "원격단말기 작업자별 작업현황 조회", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "설치관리그룹/원격단말기작업자별작업현황조회")]
        원격단말기작업자별작업현황조회 = 64,
        [Display(Name = "설치완료 수량 트렌드", GroupName = "설치관리", Prompt = "NO_MENU/고객사/ALL", Description = "설치관리그룹/설치완료 수량 트렌드")]
        설치완료수량트렌드 = 65,
        [Display(Name = "원격단말기 통신해지 대상관리", GroupName = "설치관리", Prompt = "NO_MENU/고객사/ALL", Description = "설치관리그룹/원격단말기 통신해지 대상관리")]
        원격단말기통신해지대상관리 = 66,
        /// <summary>
        /// 67, 68 and 69 share the Display Name "단말기 설치변경 요청관리". A reverse lookup from Name to
        /// member is therefore ambiguous, and only the identifier or the Description tells them
        /// apart. 67 has MENU, while 68 and 69 have NO_MENU.
        /// </summary>
        [Display(Name = "단말기 설치변경 요청관리", GroupName = "설치관리", Prompt = "MENU/ALL/ALL", Description = "설치관리그룹/설치관리 설치변경요청관리(설치이전)")]
        설치관리_설치변경요청관리_설치이전 = 67,
        [Display(Name = "단말기 설치변경 요청관리", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "설치관리그룹/설치관리 설치변경 요청관리(설치취소)")]
        설치관리_설치변경요청관리_설치취소 = 68,
        [Display(Name = "단말기 설치변경 요청관리", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "설치관리그룹/설치관리 설치변경요청관리(교체목록 일괄등록)")]
        설치관리_설치변경요청관리_교체목록일괄등록 = 69,
        /// <summary>
        /// Name and Description here run longer than the others and carry text in parentheses. Any
        /// fixed-width display of these strings needs to handle that length.
        /// </summary>
        [Display(Name = "설치관리 설치변경요청관리(교체목록 일괄등록 업로드이력)", GroupName = "설치관리", Prompt = "NO_MENU/고객사/ALL", Description = "설치관리그룹/설치관리 설치변경요청관리(교체목록 일괄등록 업로드이력: 단말기)")]
        설치관리_설치변경요청관리_교체목록일괄등록_업로드이력 = 70,
        [Display(Name = "거절사유등록", GroupName = "설치관리", Prompt = "NO_MENU/고객사/ALL", Description = "설치관리그룹/설치관리_설치변경요청관리_거절사유등록")]
        설치관리_설치변경요청관리_거절사유등록 = 71,
        [Display(Name = "사업별수용가등록관리_등록대상재확인", GroupName = "설치관리", Prompt = "NO_MENU/고객사/ALL", Description = "설치관리그룹/사업별수용가등록관리_등록대상재확인")]
        사업별수용가등록관리_등록대상재확인 = 72,
        [Display(Name = "사업별수용가등록관리_등록해지대상재확인", GroupName = "설치관리", Prompt = "NO_MENU/고객사/ALL", Description = "설치관리그룹/사업별수용가등록관리_등록해지대상재확인")]
        사업별수용가등록관리_등록해지대상재확인 = 73,
        /// <summary>
        /// Header of the 검침관리 group; its members run to 95, though 87 to 89 carry a different
        /// GroupName.
        /// </summary>
        [Display(Name = "검침관리", GroupName = "검침관리", Prompt = "GROUP_MENU/ALL/ALL", Description = "검침관리그룹")]
        검침관리 = 74,
        /// <summary>
        /// NO_TOTAL_MENU appears on only four members: this one, 97, 102 and 103. Code that checks
        /// only for TOTAL_MENU by exact segment comparison treats those four as a different kind.
        /// </summary>
        [Display(Name = "검침관리종합정보", GroupName = "검침관리", Prompt = "NO_TOTAL_MENU/ALL/ALL", Description = "검침관리그룹/검침관리종합정보(사용안함:탭별 서브 메뉴 사용)")]
        검침관리종합정보 = 75,
        [Display(Name = "일/시단위 통합조회", GroupName = "검침관리", Prompt = "TOTAL_MENU/고객사/ALL", Description = "검침관리그룹/검침관리종합정보(일/시단위 통합조회)")]
        검침관리종합정보_일_시단위통합조회 = 76,
        [Display(Name = "일단위 이력조회", GroupName = "검침관리", Prompt = "TOTAL_MENU/고객사/ALL", Description = "검침관리그룹/검침관리종합정보(일단위 이력조회)")]
        검침관리종합정보_일단위이력조회 = 77,
        /// <summary>
        /// This Prompt is a single phrase with no '/'. Split('/') returns one element, so code that
        /// reads the second or third segment must check the array length before indexing.
        /// </summary>
        [Display(Name = "일단위 이력조회 엑셀출력", GroupName = "검침관리", Prompt = "수용가별 일단위 검침이력 조회", Description = "검침관리그룹/검침관리종합정보(일단위 이력조회 엑셀출력)")]
        검침관리종합정보_일단위이력조회_엑셀출력 = 78,
        [Display(Name = "시단위 이력조회", GroupName = "검침관리", Prompt = "TOTAL_MENU/고객사/ALL", Description = "검침관리그룹/검침관리종합정보(시단위 이력조회)")]
        검침관리종합정보_시단위이력조회 = 79,
        /// <summary>
        /// Unlike its TOTAL_MENU neighbours, 실시간검침조회 has ALL in the second segment, so filtering
        /// this group on the second segment does not treat every TOTAL_MENU entry alike.
        /// </summary>
        [Display(Name = "실시간 검침조회", GroupName = "검침관리", Prompt = "TOTAL_MENU/ALL/ALL", Description = "검침관리그룹/검침관리종합정보(실시간 검침조회)")]
        검침관리종합정보_실시간검침조회 = 80,
        [Display(Name = "기간별 사용량비교", GroupName = "검침관리", Prompt = "TOTAL_MENU/고객사/ALL", Description = "검침관리그룹/검침관리종합정보(기간별사용량비교)")]
        검침관리종합정보_기간별사용량비교 = 81,
        [Display(Name = "월과금 사용량분석", GroupName = "검침관리", Prompt = "TOTAL_MENU/고객사/ALL", Description = "검침관리그룹/검침관리종합정보(월과금사용량분석)")]
        검침관리종합정보_월과금사용량분석 = 82,
        [Display(Name = "경보/이상 분석현황", GroupName = "검침관리", Prompt = "TOTAL_MENU/고객사/ALL", Description = "검침관리그룹/검침관리종합정보(경보/이상 분석현황)")]
        검침관리종합정보_경보이상알람분석현황 = 83,
        [Display(Name = "월과금 사용량 연계이력", GroupName = "검침관리", Prompt = "NO_MENU/고객사/ALL", Description = "검침관리그룹/월과금사용량연계이력")]
        월과금사용량연계이력 = 84,
        [Display(Name = "수기검침 내역관리", GroupName = "검침관리", Prompt = "MENU/고객사/ALL", Description = "검침관리그룹/수기검침 내역관리")]
        수기검침내역관리 = 85,
        [Display(Name = "수기검침 내역등록", GroupName = "검침관리", Prompt = "NO_MENU/고객사/ALL", Description = "검침관리그룹/수기검침 내역등록")]
        수기검침내역등록 = 86,
        /// <summary>
        /// 87 to 89 sit among 검침관리 values but carry GroupName "유지관리" and a "유지관리그룹/" Description.
        /// Grouping by GroupName moves them into the 유지관리 group, while grouping by value range
        /// keeps them here.
        /// </summary>
        [Display(Name = "검침값 SNS 알림관리", GroupName = "유지관리", Prompt = "MENU/고객사/ALL", Description = "유지관리그룹/검침값 SNS 알림관리")]
        검침값SNS알림관리 = 87,
        [Display(Name = "검침값 SNS알림관리 대상관리", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/검침값 SNS알림관리 알림설정 및 대상등록")]
        검침값SNS알림관리_대상관리 = 88,
        [Display(Name = "검침값 SNS알림관리 전송이력", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/검침값 SNS알림관리 전송이력")]
        검침값SNS알림관리_전송이력 = 89,
        [Display(Name = "유수율 연계분석", GroupName = "검침관리", Prompt = "MENU/고객사/ALL", Description = "검침관리그룹/유수율_연계분석")]
        유수율연계분석 = 90,
        [Display(Name = "GIS 분포분석", GroupName = "검침관리", Prompt = "MENU/고객사/ALL", Description = "검침관리그룹/GIS분포분석")]
        GIS분포분석 = 91,
        [Display(Name = "구역사용량조회(일)", GroupName = "검침관리", Prompt = "NO_MENU/고객사/ALL", Description = "검침관리그룹/구역사용량조회(일)")]
        구역사용량조회_일 = 92,
        [Display(Name = "구역사용량조회(시)", GroupName = "검침관리", Prompt = "NO_MENU/고객사/ALL", Description = "검침관리그룹/구역사용량조회(시)")]
        구역사용량조회_시 = 93,
        [Display(Name = "구역사용량조회(과금)", GroupName = "검침관리", Prompt = "NO_MENU/고객사/ALL", Description = "검침관리그룹/구역사용량조회(과금)")]
        구역사용량조회_과금 = 94,
        /// <summary>
        /// Has no group prefix in its Description, unlike the rest of this group. Code that takes
        /// the part before the first '/' as a group gets the whole string back.
        /// </summary>
        [Display(Name = "장비별이력조회", GroupName = "검침관리", Prompt = "NO_MENU/고객사/ALL", Description = "장비별이력조회")]
        장비별이력조회 = 95,
        /// <summary>
        /// Header of the 유지관리 group. Its members run from 97 to 141, which makes it the largest
        /// block in the enum.
        /// </summary>
        [Display(Name = "유지관리", GroupName = "유지관리", Prompt = "GROUP_MENU/ALL/ALL", Description = "유지관리그룹")]
        유지관리 = 96,
        [Display(Name = "유지관리 종합정보", GroupName = "유지관리", Prompt = "NO_TOTAL_MENU/ALL/ALL", Description = "유지관리그룹/유지관리종합정보")]
        유지관리종합정보 = 97,
        [Display(Name = "원격대상 변동현황 게시판", GroupName = "유지관리", Prompt = "TOTAL_MENU/고객사/ALL", Description = "유지관리그룹/유지관리종합정보(원격대상 변동현황게시판)")]
        유지관리종합정보_원격대상변동현황게시판 = 98,
        [Display(Name = "수용가 메모관리 게시판", GroupName = "유지관리", Prompt = "TOTAL_MENU/ALL/ALL", Description = "유지관리그룹/유지관리종합정보(수용가 메모관리게시판)")]
        유지관리종합정보_수용가메모관리게시판 = 99,
        [Display(Name = "유지관리 게시판", GroupName = "유지관리", Prompt = "TOTAL_MENU/ALL/ALL", Description = "유지관리그룹/유지관리종합정보(유지관리 게시판)")]
        유지관리종합정보_유지관리게시판 = 100,
        [Display(Name = "AS요청 게시판", GroupName = "유지관리", Prompt = "TOTAL_MENU/ALL/ALL", Description = "유지관리그룹/유지관리종합정보(AS요청 게시판)")]
        유지관리종합정보_AS요청게시판 = 101,
        [Display(Name = "업무관리 게시판", GroupName = "유지관리", Prompt = "NO_TOTAL_MENU/고객사/ALL", Description = "유지관리그룹/유지관리종합정보(업무관리 게시판)")]
        유지관리종합정보_업무관리게시판 = 102,
        [Display(Name = "민원관리 게시판", GroupName = "유지관리", Prompt = "NO_TOTAL_MENU/고객사/ALL", Description = "유지관리그룹/유지관리종합정보(민원관리 게시판)")]
        유지관리종합정보_민원관리게시판 = 103,
        /// <summary>
        /// 104 is the base entry for 105 to 112, which share the "수용가별종합정보_" prefix and carry short
        /// Names such as "수용가정보". The short Names are meant to read inside that parent context, not
        /// in a flat list.
        /// </summary>
        [Display(Name = "수용가별종합정보", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/수용가별종합정보")]
        수용가별종합정보 = 104,
        [Display(Name = "수용가정보", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/수용가별종합정보(수용가정보)")]
        수용가별종합정보_수용가정보 = 105,
        [Display(Name = "단말기정보", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/수용가별종합정보(단말기정보)")]
        수용가별종합정보_단말기정보 = 106,
        [Display(Name = "검침이력(일)", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/수용가별종합정보(검침이력_일)")]
        수용가별종합정보_검침이력_일 = 107,
        [Display(Name = "검침이력(시)", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/수용가별종합정보(검침이력_시)")]
        수용가별종합정보_검침이력_시 = 108,
        [Display(Name = "월과금연계이력", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/수용가별종합정보(월과금연계이력)")]
        수용가별종합정보_월과금연계이력 = 109,
        [Display(Name = "경보/이상", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/수용가별종합정보(경보_이상)")]
        수용가별종합정보_경보_이상_알람 = 110,
        [Display(Name = "AS요청현황", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/수용가별종합정보(AS요청현황)")]
        수용가별종합정보_AS요청현황 = 111,
        [Display(Name = "통신현황", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/수용가별종합정보(통신현황)")]
        수용가별종합정보_통신현황 = 112,
        [Display(Name = "수용가별유지관리이력", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/수용가별유지관리이력")]
        수용가별유지관리이력 = 113,
        [Display(Name = "사용량/지침 이상 감지기준 설정관리", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/이상사용량 감지기준 설정관리")]
        이상사용량감지기준설정관리 = 114,
        [Display(Name = "사용량/지침 이상 감지 예외관리", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/이상사용량 감지 예외관리")]
        이상사용량감지예외관리 = 115,
        /// <summary>
        /// 116, 117 and 118 share one Display Name. For 117 and 118 the Description holds only the
        /// variant text ("수용가별 설정" and "업종/구경별 설정"), with no group path, so Description is what
        /// tells them apart.
        /// </summary>
        [Display(Name = "사용량/지침 이상 감지 예외등록", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/이상사용량 감지 예외등록")]
        이상사용량감지예외등록 = 116,
        [Display(Name = "사용량/지침 이상 감지 예외등록", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "수용가별 설정")]
        이상사용량감지예외등록_수용가별 = 117,
        [Display(Name = "사용량/지침 이상 감지 예외등록", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "업종/구경별 설정")]
        이상사용량감지예외등록_업종_구경별 = 118,
        [Display(Name = "경보감지 제외등록", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/경보감지 제외등록")]
        경보감지_제외등록 = 119,
        [Display(Name = "경보감지 대상관리", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/경보감지 대상관리")]
        경보감지_대상관리 = 120,
        /// <summary>
        /// The Description text marks this entry as not in use, but the member still has a value
        /// and a Prompt like the rest, so it still passes any enumeration over Enum.GetValues.
        /// </summary>
        [Display(Name = "유지관리게시판 - 상세보기", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/유지관리게시판 - 상세보기 - 사용안함")]
        유지관리게시판_상세보기 = 121,
        [Display(Name = "AS요청게시판(접수)", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/AS요청게시판(접수)")]
        AS요청게시판_접수 = 122,
        [Display(Name = "AS요청게시판(결과등록)", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/AS요청게시판(결과등록)")]
        AS요청게시판_결과등록 = 123,
        [Display(Name = "AS요청게시판(상세)", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/AS요청게시판(상세)")]
        AS요청게시판_상세 = 124,
        [Display(Name = "AS요청게시판(이력등록)", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/AS요청게시판(이력등록)")]
        AS요청게시판_이력등록 = 125,
        [Display(Name = "업무관리게시판(문의/요청등록)", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/업무관리게시판(문의/요청등록)")]
        업무관리게시판_문의_요청등록 = 126,
        [Display(Name = "업무관리게시판(처리등록)", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/업무관리게시판(처리등록)")]
        업무관리게시판_처리등록 = 127,
        [Display(Name = "업무관리게시판(상세보기)", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/업무관리게시판(상세보기)")]
        업무관리게시판_상세보기 = 128,
        [Display(Name = "수용가메모게시판(등록)", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/수용가메모게시판(등록)")]
        수용가메모게시판_등록 = 129,
        [Display(Name = "수용가메모게시판(상세보기)", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/수용가메모게시판(상세보기)")]
        수용가메모게시판_상세보기 = 130,
        [Display(Name = "민원관리게시판(민원처리)", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/민원관리게시판(민원처리)")]
        민원관리게시판_민원처리 = 131,
        [Display(Name = "민원관리게시판(상세보기)", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/민원관리게시판(상세보기)")]
        민원관리게시판_상세보기 = 132,
        [Display(Name = "수용가 변동이력", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/수용가 변동이력")]
        수용가_변동이력 = 133,
        [Display(Name = "원격단말기 변동이력", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/원격단말기 변동이력")]
        원격단말기_변동이력 = 134,
        [Display(Name = "작업사진 촬영예시", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/작업사진촬영예시")]
        유지관리_작업사진촬영예시 = 135,
        /// <summary>
        /// 136 to 141 come in two parallel sets of three, one per equipment kind given as the
        /// identifier suffix. Only 136 carries MENU; the others are NO_MENU.
        /// </summary>
        [Display(Name = "단말기 AS업체 대상관리", GroupName = "유지관리", Prompt = "MENU/고객사/ALL", Description = "유지관리그룹/단말기 AS업체 대상관리")]
        AS업체_대상관리_단말기 = 136,
        [Display(Name = "단말기 AS업체 대상관리(등록/수정)", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/단말기 AS업체 대상관리(등록/수정)")]
        AS업체_대상관리_단말기_등록수정 = 137,
        [Display(Name = "단말기 AS업체 유지관리이력", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/단말기 AS업체 유지관리이력")]
        AS업체_유지관리이력_단말기 = 138,
        [Display(Name = "계량기 AS업체 대상관리", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/계량기 AS업체 대상관리")]
        AS업체_대상관리_계량기 = 139,
        [Display(Name = "계량기 AS업체 대상관리(등록/수정)", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/계량기 AS업체 대상관리(등록/수정)")]
        AS업체_대상관리_계량기_등록수정 = 140,
        [Display(Name = "계량기 AS업체 유지관리이력", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/계량기 AS업체 유지관리이력")]
        AS업체_유지관리이력_계량기 = 141,
        /// <summary>
        /// Header of the 통신관리 group, covering 143 to 159.
        /// </summary>
        [Display(Name = "통신관리", GroupName = "통신관리", Prompt = "GROUP_MENU/ALL/ALL", Description = "통신관리그룹")]
        통신관리 = 142,
        [Display(Name = "통신관리 종합정보", GroupName = "통신관리", Prompt = "TOTAL_MENU/고객사/ALL", Description = "통신관리그룹/통신관리종합정보")]
        통신관리종합정보 = 143,
        /// <summary>
        /// 144 is NO_MENU while its two variants 145 and 146 are MENU, the reverse of the parent
        /// and detail pattern elsewhere.
        /// </summary>
        [Display(Name = "통신현황 분석", GroupName = "통신관리", Prompt = "NO_MENU/ALL/ALL", Description = "통신관리그룹/통신현황분석")]
        통신현황분석 = 144,
        [Display(Name = "통신현황 분석(일)", GroupName = "통신관리", Prompt = "MENU/ALL/ALL", Description = "통신관리그룹/통신현황분석(일)")]
        통신현황분석_일 = 145,
        [Display(Name = "통신현황 분석(시)", GroupName = "통신관리", Prompt = "MENU/ALL/ALL", Description = "통신관리그룹/통신현황분석(시)")]
        통신현황분석_시 = 146,
        [Display(Name = "통신현황분석 표보기(일)", GroupName = "통신관리", Prompt = "NO_MENU/ALL/ALL", Description = "통신관리그룹/통신현황분석-표보기(일)")]
        통신현황분석_일_표보기 = 147,
        [Display(Name = "통신현황분석 표보기(시)", GroupName = "통신관리", Prompt = "NO_MENU/ALL/ALL", Description = "통신관리그룹/통신현황분석-표보기(시)")]
        통신현황분석_시_표보기 = 148,
        [Display(Name = "통신시험", GroupName = "통신관리", Prompt = "NO_MENU/ALL/ALL", Description = "통신관리그룹/통신시험")]
        통신시험 = 149,
        [Display(Name = "통신시험(지정기기 서버수신 데이터검증)", GroupName = "통신관리", Prompt = "NO_MENU/ALL/ALL", Description = "통신관리그룹/통신시험(지정기기 서버수신 데이터검증)")]
        통신시험_지정기기서버수신데이터검증 = 150,
        [Display(Name = "통신시험(지정기기 수신로그 조회)", GroupName = "통신관리", Prompt = "NO_MENU/ALL/ALL", Description = "통신관리그룹/통신시험(지정기기 수신로그 조회)")]
        통신시험_지정기기수신로그조회 = 151,
        [Display(Name = "통신현황 기간별분석", GroupName = "통신관리", Prompt = "MENU/고객사/ALL", Description = "통신관리그룹/통신현황 기간별분석")]
        통신현황기간별분석 = 152,
        [Display(Name = "통신현황 기간별분석(통신타입별)", GroupName = "통신관리", Prompt = "NO_MENU/고객사/ALL", Description = "통신관리그룹/통신현황 기간별분석(통신타입별)")]
        통신현황기간별분석_통신타입별 = 153,
        [Display(Name = "통신현황 기간별분석(단말기업체(제조사별))", GroupName = "통신관리", Prompt = "NO_MENU/고객사/ALL", Description = "통신관리그룹/통신현황 기간별분석(단말기업체(제조사별))")]
        통신현황기간별분석_단말기업체제조사별 = 154,
        [Display(Name = "통신현황 기간별분석(사업/단말기업체(제조사별))", GroupName = "통신관리", Prompt = "NO_MENU/고객사/ALL", Description = "통신관리그룹/통신현황 기간별분석(사업/단말기업체(제조사별))")]
        통신현황기간별분석_사업_단말기업체제조사별 = 155,
        [Display(Name = "통신현황 기간별분석-표보기", GroupName = "통신관리", Prompt = "NO_MENU/고객사/ALL", Description = "통신관리그룹/통신현황 기간별분석(표보기)")]
        통신현황기간별분석_표보기 = 156,
        [Display(Name = "통신현황 수용가별 분석", GroupName = "통신관리", Prompt = "MENU/ALL/ALL", Description = "통신관리그룹/통신현황수용가별현황분석")]
        통신현황수용가별현황분석 = 157,
        [Display(Name = "통신원본 분석", GroupName = "통신관리", Prompt = "NO_MENU/ALL/ALL", Description = "통신관리그룹/통신원본분석")]
        통신원본분석 = 158,
        [Display(Name = "통신원본 검증유틸", GroupName = "통신관리", Prompt = "NO_MENU/ALL/ALL", Description = "통신관리그룹/통신원본검증유틸")]
        통신원본검증유틸 = 159,
        /// <summary>
        /// Header of the 단말기자산관리 group. Values 174 to 177 inside its range carry a different
        /// GroupName.
        /// </summary>
        [Display(Name = "단말기 자산관리", GroupName = "단말기자산관리", Prompt = "GROUP_MENU/ALL/ALL", Description = "단말기자산관리그룹")]
        단말기자산관리 = 160,
        [Display(Name = "원격단말기 종합정보", GroupName = "단말기자산관리", Prompt = "TOTAL_MENU/고객사/ALL", Description = "단말기자산관리그룹/원격단말기종합정보")]
        원격단말기종합정보 = 161,
        [Display(Name = "원격단말기 자산관리", GroupName = "단말기자산관리", Prompt = "MENU/ALL/ALL", Description = "단말기자산관리그룹/원격단말기자산관리")]
        원격단말기자산관리 = 162,
        [Display(Name = "원격단말기 해지관리", GroupName = "단말기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "단말기자산관리그룹/원격단말기해지관리")]
        원격단말기해지관리 = 163,
        [Display(Name = "원격단말기 자산통계", GroupName = "단말기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "단말기자산관리그룹/원격단말기자산통계")]
        원격단말기자산통계 = 164,
        [Display(Name = "현장회수 대상분석", GroupName = "단말기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "단말기자산관리그룹/현장회수대상분석")]
        현장회수대상분석 = 165,
        [Display(Name = "폐기처리 대상분석", GroupName = "단말기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "단말기자산관리그룹/폐기처리대상분석")]
        폐기처리대상분석 = 166,
        [Display(Name = "통신해지 대상분석", GroupName = "단말기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "단말기자산관리그룹/통신해지대상분석")]
        통신해지대상분석 = 167,
        [Display(Name = "통신비 트랜드 분석", GroupName = "단말기자산관리", Prompt = "MENU/고객사/ALL", Description = "단말기자산관리그룹/통신비트렌드분석")]
        통신비트렌드분석 = 168,
        [Display(Name = "통신비 트랜드 분석(통신타입별)", GroupName = "단말기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "단말기자산관리그룹/통신비트렌드분석(통신타입별)")]
        통신비트렌드분석_통신타입별 = 169,
        [Display(Name = "통신비 트랜드 분석(단기품목별)", GroupName = "단말기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "단말기자산관리그룹/통신비트렌드분석(단기품목별)")]
        통신비트렌드분석_단기품목별 = 170,
        [Display(Name = "통신비 트랜드 분석(기기상태별)", GroupName = "단말기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "단말기자산관리그룹/통신비트렌드분석(기기상태별)")]
        통신비트렌드분석_기기상태별 = 171,
        [Display(Name = "원격단말기 등록관리", GroupName = "단말기자산관리", Prompt = "MENU/ALL/ALL", Description = "단말기자산관리그룹/원격단말기등록관리")]
        원격단말기등록관리 = 172,
        [Display(Name = "통신비 단가관리", GroupName = "단말기자산관리", Prompt = "MENU/고객사/ALL", Description = "단말기자산관리그룹/통신비단가관리")]
        통신비단가관리 = 173,
        /// <summary>
        /// 174 to 177 have GroupName "설치관리" but a "단말기자산관리그룹/" Description and sit in the 단말기자산관리
        /// value range. Each of the three grouping sources puts them somewhere different.
        /// </summary>
        [Display(Name = "설치취소(회수) 대상재확인", GroupName = "설치관리", Prompt = "NO_MENU/고객사/ALL", Description = "단말기자산관리그룹/설치취소_회수_대상재확인")]
        설치취소_회수_대상재확인 = 174,
        [Display(Name = "자산취소(등록취소) 대상재확인", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "단말기자산관리그룹/자산취소_등록취소_대상재확인")]
        자산취소_등록취소_대상재확인 = 175,
        /// <summary>
        /// The Names on 176 and 177 begin with a space. Exact comparisons and sorting by Name are
        /// affected unless the string is trimmed first.
        /// </summary>
        [Display(Name = " 폐기처리(불용) 대상재확인", GroupName = "설치관리", Prompt = "NO_MENU/고객사/ALL", Description = "단말기자산관리그룹/폐기처리_불용_대상재확인")]
        폐기처리_불용_대상재확인 = 176,
        [Display(Name = " 폐기처리(분실) 대상재확인", GroupName = "설치관리", Prompt = "NO_MENU/고객사/ALL", Description = "단말기자산관리그룹/폐기처리_분실_대상재확인")]
        폐기처리_분실_대상재확인 = 177,
        [Display(Name = "신규원격단말기등록및검증", GroupName = "단말기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "단말기자산관리그룹/신규원격단말기등록및검증")]
        신규원격단말기등록및검증 = 178,
        [Display(Name = "관리필요 단말기현황", GroupName = "단말기자산관리", Prompt = "MENU/ALL/ALL", Description = "단말기자산관리그룹/관리필요단말기현황")]
        관리필요단말기현황 = 179,
        [Display(Name = "설치취소/회수 단말관리", GroupName = "단말기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "단말기자산관리그룹/관리필요단말기현황_설치취소_회수_단말관리")]
        관리필요단말기현황_설치취소_회수_단말관리 = 180,
        [Display(Name = "폐기처리/통신해지 단말관리", GroupName = "단말기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "단말기자산관리그룹/관리필요단말기현황_폐기처리_통신해지_단말관리")]
        관리필요단말기현황_폐기처리_통신해지_단말관리 = 181,
        [Display(Name = "재약정필요 단말관리", GroupName = "단말기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "단말기자산관리그룹/관리필요단말기현황_재약정필요_단말관리")]
        관리필요단말기현황_재약정필요_단말관리 = 182,
        [Display(Name = "확인불가/서버수신 단말관리", GroupName = "단말기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "단말기자산관리그룹/관리필요단말기현황_확인불가_서버수신_단말관리")]
        관리필요단말기현황_확인불가_서버수신_단말관리 = 183,
        [Display(Name = "재전송 과다 단말관리", GroupName = "단말기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "단말기자산관리그룹/관리필요단말기현황_재전송_과다_단말관리")]
        관리필요단말기현황_재전송_과다_단말관리 = 184,
        [Display(Name = "통신해지 목록 출력이력", GroupName = "단말기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "단말기자산관리그룹/통신해지_목록_출력이력")]
        통신해지_목록_출력이력 = 185,
        [Display(Name = "단말기 회수등록", GroupName = "단말기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "단말기자산관리그룹/단말기_회수등록")]
        단말기_회수등록 = 186,
        [Display(Name = "해지신청 출력방식 재확인", GroupName = "단말기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "단말기자산관리그룹/해지신청_출력방식_재확인")]
        해지신청_출력방식_재확인 = 187,
        /// <summary>
        /// Header of the 계량기자산관리 group, covering 189 to 207.
        /// </summary>
        [Display(Name = "계량기 자산관리", GroupName = "계량기자산관리", Prompt = "GROUP_MENU/ALL/ALL", Description = "계량기자산관리그룹")]
        계량기자산관리 = 188,
        [Display(Name = "계량기 작업 종합정보", GroupName = "계량기자산관리", Prompt = "TOTAL_MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기종합정보")]
        계량기종합정보 = 189,
        [Display(Name = "계량기 사업등록 관리", GroupName = "계량기자산관리", Prompt = "MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기사업등록관리")]
        계량기사업등록관리 = 190,
        [Display(Name = "계량기 사업등록관리_상세보기", GroupName = "계량기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기사업등록관리_상세보기")]
        계량기사업등록관리_상세보기 = 191,
        [Display(Name = "계량기 자산통계", GroupName = "계량기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기자산통계")]
        계량기자산통계 = 192,
        [Display(Name = "계량기 등록/반출 관리", GroupName = "계량기자산관리", Prompt = "MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기등록반출관리")]
        계량기등록반출관리 = 193,
        /// <summary>
        /// 194 and 195 share the Name "계량기 작업등록 관리"; the Description suffix "_신규등록" is what
        /// separates them.
        /// </summary>
        [Display(Name = "계량기 작업등록 관리", GroupName = "계량기자산관리", Prompt = "MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기작업등록관리")]
        계량기작업등록관리 = 194,
        [Display(Name = "계량기 작업등록 관리", GroupName = "계량기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기작업등록관리_신규등록")]
        계량기작업등록관리_신규등록 = 195,
        [Display(Name = "사업별 작업등록 관리(작업취소관리)", GroupName = "계량기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기작업등록관리_작업취소관리")]
        계량기작업등록관리_작업취소관리 = 196,
        [Display(Name = "계량기 작업등록 재확인", GroupName = "계량기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기작업등록재확인")]
        계량기작업등록재확인 = 197,
        [Display(Name = "계량기 작업결과 이력(교체,폐전)", GroupName = "계량기자산관리", Prompt = "MENU/ALL/ALL", Description = "계량기자산관리그룹/계량기작업결과이력")]
        계량기작업결과이력 = 198,
        [Display(Name = "계량기 작업자 등록관리", GroupName = "계량기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기작업자등록관리")]
        계량기작업자등록관리 = 199,
        [Display(Name = "계량기 작업자 등록현황", GroupName = "계량기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기작업자등록현황")]
        계량기작업자등록현황 = 200,
        [Display(Name = "계량기 작업진행 GIS상황판", GroupName = "계량기자산관리", Prompt = "MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기작업진행GIS상황판")]
        계량기작업진행GIS상황판 = 201,
        [Display(Name = "계량기 작업진행 트랜드", GroupName = "계량기자산관리", Prompt = "MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기작업진행트랜드")]
        계량기작업진행트랜드 = 202,
        [Display(Name = "계량기 작업 동파이력", GroupName = "계량기자산관리", Prompt = "MENU/ALL/ALL", Description = "계량기자산관리그룹/계량기작업동파이력")]
        계량기작업동파이력 = 203,
        [Display(Name = "계량기 작업자간 대상관리", GroupName = "계량기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기작업자간대상관리")]
        계량기작업자간대상관리 = 204,
        [Display(Name = "계량기 작업자간 대상관리(작업자간대상관리)", GroupName = "계량기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기작업자간대상관리(작업자간대상관리)")]
        계량기작업자간대상관리_작업자간대상관리 = 205,
        [Display(Name = "계량기 작업자간 대상관리(작업자대상초기화)", GroupName = "계량기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기작업자간대상관리(작업자대상초기화)")]
        계량기작업자간대상관리_작업자대상초기화 = 206,
        [Display(Name = "계량기 작업자별 작업현황 조회", GroupName = "계량기자산관리", Prompt = "MENU/ALL/ALL", Description = "계량기자산관리그룹/계량기작업자별작업현황조회")]
        계량기작업자별작업현황조회 = 207,
        /// <summary>
        /// 208 to 220 are the only members whose third Prompt segment is 슈퍼관리자; every other
        /// three-part Prompt has ALL there.
        /// </summary>
        [Display(Name = "환경설정", GroupName = "환경설정", Prompt = "GROUP_MENU/고객사/슈퍼관리자", Description = "환경설정그룹")]
        환경설정 = 208,
        [Display(Name = "권한 관리", GroupName = "환경설정", Prompt = "MENU/고객사/슈퍼관리자", Description = "환경설정그룹/권한 관리")]
        환경설정_권한관리 = 209,
        [Display(Name = "권한 관리(등록수정)", GroupName = "환경설정", Prompt = "NO_MENU/고객사/슈퍼관리자", Description = "환경설정그룹/권한 관리/등록수정")]
        환경설정_권한관리_등록수정 = 210,
        [Display(Name = "사용자 관리", GroupName = "환경설정", Prompt = "MENU/고객사/슈퍼관리자", Description = "환경설정그룹/사용자 관리")]
        환경설정_사용자관리 = 211,
        [Display(Name = "사용자 관리(등록수정)", GroupName = "환경설정", Prompt = "NO_MENU/고객사/슈퍼관리자", Description = "환경설정그룹/사용자 관리/등록수정")]
        환경설정_사용자관리_등록수정 = 212,
        [Display(Name = "사업소 관리", GroupName = "환경설정", Prompt = "MENU/고객사/슈퍼관리자", Description = "환경설정그룹/사업소 관리")]
        환경설정_사업소관리 = 213,
        [Display(Name = "사업소 관리(등록수정)", GroupName = "환경설정", Prompt = "NO_MENU/고객사/슈퍼관리자", Description = "환경설정그룹/사업소 관리/등록수정")]
        환경설정_사업소관리_등록수정 = 214,
        [Display(Name = "업체 관리", GroupName = "환경설정", Prompt = "MENU/고객사/슈퍼관리자", Description = "환경설정그룹/업체 관리")]
        환경설정_업체관리 = 215,
        [Display(Name = "업체 관리(등록수정)", GroupName = "환경설정", Prompt = "NO_MENU/고객사/슈퍼관리자", Description = "환경설정그룹/업체 관리/등록수정")]
        환경설정_업체관리_등록수정 = 216,
        [Display(Name = "업체별 통신타입 관리", GroupName = "환경설정", Prompt = "MENU/고객사/슈퍼관리자", Description = "환경설정그룹/업체별 통신타입 관리")]
        환경설정_업체별통신타입관리 = 217,
        [Display(Name = "업체별 통신타입 관리(등록수정)", GroupName = "환경설정", Prompt = "NO_MENU/고객사/슈퍼관리자", Description = "환경설정그룹/업체별통신타입 관리/등록수정")]
        환경설정_업체별통신타입관리_등록수정 = 218,
        [Display(Name = "공통코드 관리", GroupName = "환경설정", Prompt = "MENU/고객사/슈퍼관리자", Description = "환경설정그룹/공통코드 관리")]
        환경설정_공통코드관리 = 219,
        [Display(Name = "공통코드 관리(등록수정)", GroupName = "환경설정", Prompt = "NO_MENU/고객사/슈퍼관리자", Description = "환경설정그룹/공통코드 관리/등록수정")]
        환경설정_공통코드관리_등록수정 = 220,
        /// <summary>
        /// The only member whose second Prompt segment is 개발사. It is also the last member with a
        /// Prompt, since 222 onward have empty ones.
        /// </summary>
        [Display(Name = "기술지원", GroupName = "환경설정", Prompt = "MENU/개발사/ALL", Description = "환경설정그룹/기술지원")]
        환경설정_기술지원 = 221,
        /// <summary>
        /// 222 to 227 form the 서브패널 group. Each has an empty Prompt and a Description beginning
        /// "부가정보그룹(서브패널)/", and there is no GROUP_MENU header like the business groups have.
        /// </summary>
        [Display(Name = "서브패널", GroupName = "서브패널", Prompt = "", Description = "부가정보그룹(서브패널)")]
        SUBPANEL = 222,
        [Display(Name = "수용가상세정보", GroupName = "서브패널", Prompt = "", Description = "부가정보그룹(서브패널)/수용가상세정보")]
        SUBPANEL_수용가상세정보 = 223,
        [Display(Name = "수용가검침정보", GroupName = "서브패널", Prompt = "", Description = "부가정보그룹(서브패널)/수용가검침정보")]
        SUBPANEL_수용가검침정보 = 224,
        [Display(Name = "원격단말기상세정보", GroupName = "서브패널", Prompt = "", Description = "부가정보그룹(서브패널)/원격단말기상세정보")]
        SUBPANEL_원격단말기상세정보 = 225,
        [Display(Name = "계량기상세정보", GroupName = "서브패널", Prompt = "", Description = "부가정보그룹(서브패널)/계량기상세정보")]
        SUBPANEL_계량기상세정보 = 226,
        [Display(Name = "계량기작업자등록현황", GroupName = "서브패널", Prompt = "", Description = "부가정보그룹(서브패널)/계량기작업자등록현황")]
        SUBPANEL_계량기작업자등록현황 = 227,
        /// <summary>
        /// WEB_PAGE has GroupName "공용화면" but lies far from 1 to 17. A value range check such as
        /// value &lt;= 17 misses it, so membership should come from GroupName.
        /// </summary>
        [Display(Name = "웹 페이지", GroupName = "공용화면", Prompt = "", Description = "공용화면/웹 페이지 화면(공용)")]
        WEB_PAGE = 228,
        /// <summary>
        /// TEST and TEST2 share GroupName "TEST" and the same Description; only the identifier and
        /// Name differ.
        /// </summary>
        [Display(Name = "시험", GroupName = "TEST", Prompt = "", Description = "테스트용 메뉴")]
        TEST = 229,
        [Display(Name = "시험2", GroupName = "TEST", Prompt = "", Description = "테스트용 메뉴")]
        TEST2 = 230,
        [Display(Name = "MAIN_TEST", GroupName = "TEST", Prompt = "", Description = "MAIN_TEST테스트용 메뉴")]
        MAIN_TEST = 231,
        /// <summary>
        /// DEBUG is the only member in GroupName "DEV" and holds the highest value, 232. A member
        /// added after it should take 233 so that no existing number changes meaning.
        /// </summary>
        [Display(Name = "DEBUG", GroupName = "DEV", Prompt = "", Description = "디버그용 메뉴")]
        DEBUG = 232,
    }
}
