/*
 * Declares MenuType, one int-backed enum that names every screen, shared action and menu group,
 * from NONE at 0 to 파일다운로드 at 456, with every value written out. Each member carries a
 * DisplayAttribute from the DataAnnotations namespace imported here, and its Name, GroupName,
 * Prompt and Description strings are the only data beside the value, reached by reflection on the
 * enum field as for any attribute. GroupName puts members into groups such as 공용화면, 설치관리 or 환경설정,
 * whatever their position in the declaration. Prompt is either empty or three slash-separated
 * fields such as MENU/고객사/ALL. There are no methods, so the enum holds data only and imposes no
 * call order.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix
{
    /// <summary>
    /// 메뉴 목록
    /// </summary>
    public enum MenuType
    {
        /// <summary>
        /// NONE is 0, so default(MenuType), an unassigned MenuType field and a cast from 0 all give
        /// NONE. It is the only member with GroupName RELEASE, and its empty Prompt has none of the
        /// three slash-separated fields that most later entries fill.
        /// </summary>
        [Display(Name = "NONE", GroupName = "RELEASE", Prompt = "", Description = "공용화면/메뉴 없음")]
        NONE = 0,

        /// <summary>
        /// Every entry from MAIN at 1 through 결선_리셋_방법예시 at 17 uses GroupName 공용화면 and an empty
        /// Prompt. Most of their Descriptions start with the group text and a slash, as in 공용화면/메인
        /// 화면.
        /// </summary>
        [Display(Name = "메인 화면", GroupName = "공용화면", Prompt = "", Description = "공용화면/메인 화면")]
        MAIN = 1,
        /// <summary>
        /// MINI_VIEW is in 공용화면, while 미니뷰알람공지팝업 at 444 has its own GroupName 미니뷰, so grouping by
        /// GroupName keeps the two apart.
        /// </summary>
        [Display(Name = "미니뷰 화면", GroupName = "공용화면", Prompt = "", Description = "공용화면/미니뷰 화면")]
        MINI_VIEW = 2,
        /// <summary>
        /// Each member has an explicit number, so LOGIN stays 3 even if members above it are moved
        /// or removed, and (MenuType)3 yields LOGIN whatever the declaration order.
        /// </summary>
        [Display(Name = "로그인 화면", GroupName = "공용화면", Prompt = "", Description = "공용화면/로그인 화면")]
        LOGIN = 3,
        [Display(Name = "로그아웃 화면", GroupName = "공용화면", Prompt = "", Description = "공용화면/로그아웃 화면")]
        LOGOUT = 4,
        [Display(Name = "메뉴 화면", GroupName = "공용화면", Prompt = "", Description = "공용화면/메뉴 화면")]
        MENU = 5,
        /// <summary>
        /// Name and Description need not match: here Name is 인증코드 화면 while Description reads
        /// 공용화면/인증코드 입력 화면, so code that searches one property will not find text that only the
        /// other holds.
        /// </summary>
        [Display(Name = "인증코드 화면", GroupName = "공용화면", Prompt = "", Description = "공용화면/인증코드 입력 화면")]
        AUTHENTICATION = 6,
        [Display(Name = "업데이트 화면", GroupName = "공용화면", Prompt = "", Description = "공용화면/업데이트 화면")]
        UPDATE = 7,
        /// <summary>
        /// MANUAL and MANUAL_WEB differ only by the (웹) suffix in Name and Description. They are
        /// separate values, 8 and 9, so a switch case on one does not cover the other.
        /// </summary>
        [Display(Name = "매뉴얼", GroupName = "공용화면", Prompt = "", Description = "공용화면/매뉴얼 화면")]
        MANUAL = 8,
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
        /// Korean identifiers such as 수용가검색결과 are ordinary C# identifiers. ToString on the value
        /// returns this identifier text, not the Display Name 수용가 검색결과 화면, which has spaces and a
        /// suffix. Parsing a string back to the value therefore needs the identifier spelling.
        /// </summary>
        [Display(Name = "수용가 검색결과 화면", GroupName = "공용화면", Prompt = "", Description = "공용화면/수용가검색결과 화면")]
        수용가검색결과 = 15,
        [Display(Name = "원격단말기 검색결과 화면", GroupName = "공용화면", Prompt = "", Description = "공용화면/원격단말기검색결과 화면")]
        원격단말기검색결과 = 16,
        /// <summary>
        /// The identifier 결선_리셋_방법예시 uses underscores where its Name has a slash, because a slash
        /// cannot appear in an identifier. Its Description also lacks the 공용화면/ start its
        /// neighbours have, so splitting Description at the first slash does not always recover the
        /// group.
        /// </summary>
        [Display(Name = "결선/리셋방법예시 화면", GroupName = "공용화면", Prompt = "", Description = "결선/리셋방법예시 화면")]
        결선_리셋_방법예시 = 17,

        /// <summary>
        /// GroupName changes to 공용기능 for CLOSE_ALL_WINDOWS at 18 and stays so through 버전이력 at 34.
        /// Their Names and Descriptions speak of closing, showing or hiding windows and panels, yet
        /// they share one value space with the screens, so a single MenuType can stand for either
        /// kind.
        /// </summary>
        [Display(Name = "모든 윈도우 종료", GroupName = "공용기능", Prompt = "", Description = "공용화면/모든 윈도우 종료")]
        CLOSE_ALL_WINDOWS = 18,
        [Display(Name = "지정 윈도우 종료", GroupName = "공용기능", Prompt = "", Description = "공용화면/지정 윈도우 종료")]
        CLOSE_WINDOW = 19,
        /// <summary>
        /// MENU_CLOSE at 20 and MENU at 5 are separate members in different groups, 공용기능 and 공용화면.
        /// Only the value tells them apart, not the shared 메뉴 화면 text in their Descriptions.
        /// </summary>
        [Display(Name = "메뉴 화면 종료", GroupName = "공용기능", Prompt = "", Description = "공용화면/메뉴 화면 종료")]
        MENU_CLOSE = 20,
        /// <summary>
        /// SIDEPANEL_CLOSE and the SUBPANEL_CLOSE, _SHOW and _HIDE entries after it name the panels
        /// whose group entries are SIDEPANEL at 35 and SUBPANEL at 221. The enum links them only by
        /// identifier text, and no attribute points from one to the other.
        /// </summary>
        [Display(Name = "SIDEPANEL  닫기", GroupName = "공용기능", Prompt = "", Description = "공용화면/SIDEPANEL 화면 닫기")]
        SIDEPANEL_CLOSE = 21,
        [Display(Name = "SUBPANEL  닫기", GroupName = "공용기능", Prompt = "", Description = "공용화면/SUBPANEL 화면 닫기")]
        SUBPANEL_CLOSE = 22,
        [Display(Name = "SUBPANEL  보이기", GroupName = "공용기능", Prompt = "", Description = "공용화면/SUBPANEL 화면 보이기")]
        SUBPANEL_SHOW = 23,
        [Display(Name = "SUBPANEL  숨기기", GroupName = "공용기능", Prompt = "", Description = "공용화면/SUBPANEL 화면 숨기기")]
        SUBPANEL_HIDE = 24,
        [Display(Name = "엑셀 내보내기 ", GroupName = "공용기능", Prompt = "", Description = "공용화면/엑셀 내보내기  ")]
        EXPORT_EXCEL = 25,
        /// <summary>
        /// RELOAD_DATA at 26 is followed by 관심그룹 at 27 with the same GroupName 공용기능. The // 공용 편의기능
        /// line above 관심그룹 marks a subsection in source only, and no attribute records it.
        /// </summary>
        [Display(Name = "데이터 갱신 ", GroupName = "공용기능", Prompt = "", Description = "공용화면/데이터 갱신 ")]
        RELOAD_DATA = 26,

        //공용 편의기능
        [Display(Name = "관심그룹", GroupName = "공용기능", Prompt = "", Description = "공용기능그룹/관심그룹")]
        관심그룹 = 27,
        /// <summary>
        /// 수용가검색 at 28 and 수용가검색결과 at 15 are separate values in different groups, 공용기능 and 공용화면.
        /// Here Description begins 공용기능그룹/ while GroupName is 공용기능, so the Description prefix is
        /// not the GroupName string.
        /// </summary>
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
        /// <summary>
        /// 버전이력 at 34 closes the 공용기능 set. Every entry from 27 to 34 has an empty Prompt, while
        /// most entries from 사업관리 at 36 onward fill all three Prompt fields.
        /// </summary>
        [Display(Name = "버전이력", GroupName = "공용기능", Prompt = "", Description = "공용기능그룹/버전이력")]
        버전이력 = 34,

        /// <summary>
        /// SIDEPANEL at 35 is alone in GroupName 사이드패널. Like SUBPANEL at 221 it has an empty Prompt
        /// even though it heads a group, whereas business group heads such as 사업관리 carry GROUP_MENU
        /// in Prompt.
        /// </summary>
        [Display(Name = "SIDEPANEL", GroupName = "사이드패널", Prompt = "", Description = "기본메뉴그룹(사이드패널)")]
        SIDEPANEL = 35,

        /// <summary>
        /// 사업관리 at 36 heads its group. Split on the slash, its Prompt gives GROUP_MENU, 고객사 and
        /// ALL. Across the enum, the first field is one of GROUP_MENU, TOTAL_MENU, MENU, NO_MENU or
        /// NO_TOTAL_MENU, the second is 고객사, ALL or 개발사, and the third is ALL or 슈퍼관리자. An empty
        /// Prompt splits into no such fields.
        /// </summary>
        [Display(Name = "사업관리", GroupName = "사업관리", Prompt = "GROUP_MENU/고객사/ALL", Description = "사업관리그룹")]
        사업관리 = 36,

        //사업관리
        [Display(Name = "사업추진 종합정보", GroupName = "사업관리", Prompt = "TOTAL_MENU/고객사/ALL", Description = "사업관리/사업추진종합정보")]
        사업추진종합정보 = 37,
        /// <summary>
        /// 사업추진종합정보 and 사업관리종합정보 at 37 and 38 are both TOTAL_MENU. The four entries at 39 to 42 add
        /// a third segment to Description, such as 사업관리/사업관리종합정보/업체구분, and are NO_MENU. Their only
        /// tie to 38 is that shared Description prefix.
        /// </summary>
        [Display(Name = "사업관리 종합정보", GroupName = "사업관리", Prompt = "TOTAL_MENU/고객사/ALL", Description = "사업관리/사업관리종합정보")]
        사업관리종합정보 = 38,
        [Display(Name = "사업관리 종합정보 사업", GroupName = "사업관리", Prompt = "NO_MENU/고객사/ALL", Description = "사업관리/사업관리종합정보/사업구분")]
        사업관리종합정보_사업구분 = 39,
        [Display(Name = "사업관리 종합정보 업체", GroupName = "사업관리", Prompt = "NO_MENU/고객사/ALL", Description = "사업관리/사업관리종합정보/업체구분")]
        사업관리종합정보_업체구분 = 40,
        [Display(Name = "사업관리 종합정보 통신타입", GroupName = "사업관리", Prompt = "NO_MENU/고객사/ALL", Description = "사업관리/사업관리종합정보/통신타입구분")]
        사업관리종합정보_통신타입구분 = 41,
        [Display(Name = "사업관리종합정보 프로토콜", GroupName = "사업관리", Prompt = "NO_MENU/고객사/ALL", Description = "사업관리/사업관리종합정보/프로토콜구분")]
        사업관리종합정보_프로토콜구분 = 42,
        /// <summary>
        /// The 업무게시판 trio at 43, 44 and 45 are all NO_MENU. Within 사업관리 the only MENU entry is
        /// 사업정보등록관리 at 46, and every named 사업관리 entry has 고객사 in the second field.
        /// </summary>
        [Display(Name = "사업관리 업무게시판", GroupName = "사업관리", Prompt = "NO_MENU/고객사/ALL", Description = "사업관리/사업관리업무게시판")]
        사업관리업무게시판 = 43,
        [Display(Name = "사업관리 업무게시판 상세보기", GroupName = "사업관리", Prompt = "NO_MENU/고객사/ALL", Description = "사업관리/사업관리업무게시판상세보기")]
        사업관리업무게시판_상세보기 = 44,
        [Display(Name = "사업관리 업무게시판 추가수정", GroupName = "사업관리", Prompt = "NO_MENU/고객사/ALL", Description = "사업관리/사업관리업무게시판추가수정")]
        사업관리업무게시판_추가수정 = 45,
        /// <summary>
        /// 사업정보등록관리 at 46 pairs with 사업정보등록관리_상세보기 at 47. The identifier suffix _상세보기, the Name
        /// suffix - 상세보기 and the Description text (상세보기) mark the same link in three different
        /// spellings, so no single string rule finds all detail entries.
        /// </summary>
        [Display(Name = "사업정보 등록관리", GroupName = "사업관리", Prompt = "MENU/고객사/ALL", Description = "사업관리/사업정보등록관리(등록/수정)")]
        사업정보등록관리 = 46,
        [Display(Name = "사업정보 등록관리 - 상세보기", GroupName = "사업관리", Prompt = "NO_MENU/고객사/ALL", Description = "사업관리/사업정보등록관리(상세보기)")]
        사업정보등록관리_상세보기 = 47,

        //설치관리
        [Display(Name = "설치관리", GroupName = "설치관리", Prompt = "GROUP_MENU/ALL/ALL", Description = "설치관리그룹")]
        설치관리 = 48,
        /// <summary>
        /// 설치관리 at 48 heads its group with GROUP_MENU/ALL/ALL, where 사업관리 at 36 has 고객사 in the
        /// second field. 설치현황종합정보 is the group's one TOTAL_MENU entry. Screens such as 설치현황상세내역 at
        /// 50 use ALL, while 작업진행트렌드 at 51 uses 고객사, so the scope varies entry by entry.
        /// </summary>
        [Display(Name = "설치현황 종합정보", GroupName = "설치관리", Prompt = "TOTAL_MENU/고객사/ALL", Description = "설치관리그룹/설치현황종합정보")]
        설치현황종합정보 = 49,
        [Display(Name = "설치현황 상세내역", GroupName = "설치관리", Prompt = "MENU/ALL/ALL", Description = "설치관리그룹/설치현황상세내역")]
        설치현황상세내역 = 50,
        [Display(Name = "작업진행 트렌드", GroupName = "설치관리", Prompt = "MENU/고객사/ALL", Description = "설치관리그룹/작업진행현황트렌드")]
        작업진행트렌드 = 51,
        /// <summary>
        /// The two 사업별수용가등록관리 entries at 52 and 53 differ only by suffix. Their recheck entries,
        /// _등록대상재확인 and _등록해지대상재확인, are declared further down at 72 and 73, so related values are
        /// not contiguous, and a range of values cannot stand in for the identifier prefix.
        /// </summary>
        [Display(Name = "사업별 수용가 등록관리(신규등록)", GroupName = "설치관리", Prompt = "MENU/고객사/ALL", Description = "설치관리그룹/사업별수용가등록관리-신규등록,")]
        사업별수용가등록관리_신규등록 = 52,
        [Display(Name = "사업별 수용가 등록관리(등록취소)", GroupName = "설치관리", Prompt = "MENU/고객사/ALL", Description = "설치관리그룹/사업별수용가등록관리-등록취소,")]
        사업별수용가등록관리_등록취소 = 53,
        /// <summary>
        /// 단말기설치정보 at 54 has a counterpart, 단말기설치정보_조회 at 455, declared near the end. Both use
        /// GroupName 설치관리 and Prompt NO_MENU/ALL/ALL, and only the identifier suffix and
        /// Description separate them.
        /// </summary>
        [Display(Name = "단말기 설치정보", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "설치관리그룹/단말기 설치정보")]
        단말기설치정보 = 54,
        [Display(Name = "단말기 교체목록 업로드이력", GroupName = "설치관리", Prompt = "NO_MENU/고객사/ALL", Description = "설치관리그룹/단말기교체목록업로드이력")]
        단말기교체목록업로드이력 = 55,
        [Display(Name = "사업별 준공관리", GroupName = "설치관리", Prompt = "MENU/고객사/ALL", Description = "설치관리그룹/사업별준공관리")]
        사업별준공관리 = 56,
        /// <summary>
        /// 준공사진저장_기간별 at 57 is MENU. Its 사진보기 entry is at 227, and the 계량기 entries at 229, 230 and
        /// 260 reuse the 준공사진저장(기간별) wording in Description under GroupName 계량기자산관리, so that
        /// wording alone does not fix the group.
        /// </summary>
        [Display(Name = "기간별 사진저장(단말기)", GroupName = "설치관리", Prompt = "MENU/ALL/ALL", Description = "설치관리그룹/준공사진저장(기간별)")]
        준공사진저장_기간별 = 57,
        [Display(Name = "준공현황 보고서", GroupName = "설치관리", Prompt = "NO_MENU/고객사/ALL", Description = "설치관리그룹/준공현황보고서(출력)")]
        준공현황보고서 = 58,
        [Display(Name = "작업진행 GIS상황판", GroupName = "설치관리", Prompt = "MENU/고객사/ALL", Description = "설치관리그룹/단말기작업진행GIS상황판")]
        단말기작업진행GIS상황판 = 59,
        [Display(Name = "원격단말기 작업자별 등록관리", GroupName = "설치관리", Prompt = "MENU/ALL/ALL", Description = "설치관리그룹/원격단말기작업자별등록관리")]
        원격단말기작업자별등록관리 = 60,
        /// <summary>
        /// 원격단말기작업자간대상관리 at 61 and its two parenthesised variants at 62 and 63 are all
        /// NO_MENU/ALL/ALL. The 계량기 group repeats this three-entry shape at 203 to 205, but with
        /// 고객사 in the second field.
        /// </summary>
        [Display(Name = "원격단말기 작업자간 대상관리", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "설치관리그룹/원격단말기작업자간대상관리")]
        원격단말기작업자간대상관리 = 61,
        [Display(Name = "원격단말기 작업자간 대상관리(작업자간대상관리)", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "설치관리그룹/원격단말기작업자간대상관리(작업자간대상관리)")]
        원격단말기작업자간대상관리_작업자간대상관리 = 62,
        [Display(Name = "원격단말기 작업자간 대상관리(작업자대상초기화)", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "설치관리그룹/원격단말기작업자간대상관리(작업자대상초기화)")]
        원격단말기작업자간대상관리_작업자대상초기화 = 63,
        [Display(Name = "원격단말기 작업자별 작업현황 조회", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "설치관리그룹/원격단말기작업자별작업현황조회")]
        원격단말기작업자별작업현황조회 = 64,
        [Display(Name = "설치완료 수량 트렌드", GroupName = "설치관리", Prompt = "MENU/고객사/ALL", Description = "설치관리그룹/설치완료 수량 트렌드")]
        설치완료수량트렌드 = 65,
        [Display(Name = "원격단말기 통신해지 대상관리", GroupName = "설치관리", Prompt = "NO_MENU/고객사/ALL", Description = "설치관리그룹/원격단말기 통신해지 대상관리")]
        원격단말기통신해지대상관리 = 66,

        /// <summary>
        /// 설치관리_설치변경요청관리_설치이전, _설치취소 and _교체목록일괄등록 at 67 to 69 share the Name 단말기 설치변경 요청관리, and
        /// _설치맞교환 at 275 has it too. Only 67 is MENU. The displayed Name cannot tell these four
        /// apart, so the identifier or Description has to.
        /// </summary>
        [Display(Name = "단말기 설치변경 요청관리", GroupName = "설치관리", Prompt = "MENU/ALL/ALL", Description = "설치관리그룹/설치관리 설치변경요청관리(설치이전)")]
        설치관리_설치변경요청관리_설치이전 = 67,
        [Display(Name = "단말기 설치변경 요청관리", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "설치관리그룹/설치관리 설치변경 요청관리(설치취소)")]
        설치관리_설치변경요청관리_설치취소 = 68,
        [Display(Name = "단말기 설치변경 요청관리", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "설치관리그룹/설치관리 설치변경요청관리(교체목록 일괄등록)")]
        설치관리_설치변경요청관리_교체목록일괄등록 = 69,
        /// <summary>
        /// The _업로드이력 entry at 70 has a Name that spells out the whole path, unlike the three
        /// entries above it, and it uses 고객사 where they use ALL. The 계량기 counterpart at 237 follows
        /// the same shape.
        /// </summary>
        [Display(Name = "설치관리 설치변경요청관리(교체목록 일괄등록 업로드이력)", GroupName = "설치관리", Prompt = "NO_MENU/고객사/ALL", Description = "설치관리그룹/설치관리 설치변경요청관리(교체목록 일괄등록 업로드이력: 단말기)")]
        설치관리_설치변경요청관리_교체목록일괄등록_업로드이력 = 70,
        /// <summary>
        /// The Name 거절사유등록 belongs both to this entry at 71 and to 계량기_설치변경요청관리_거절사유등록 at 238.
        /// Their GroupName differs, 설치관리 against 계량기자산관리, so Name plus GroupName is needed to tell
        /// them apart.
        /// </summary>
        [Display(Name = "거절사유등록", GroupName = "설치관리", Prompt = "NO_MENU/고객사/ALL", Description = "설치관리그룹/설치관리_설치변경요청관리_거절사유등록")]
        설치관리_설치변경요청관리_거절사유등록 = 71,
        [Display(Name = "사업별수용가등록관리_등록대상재확인", GroupName = "설치관리", Prompt = "NO_MENU/고객사/ALL", Description = "설치관리그룹/사업별수용가등록관리_등록대상재확인")]
        사업별수용가등록관리_등록대상재확인 = 72,
        [Display(Name = "사업별수용가등록관리_등록해지대상재확인", GroupName = "설치관리", Prompt = "NO_MENU/고객사/ALL", Description = "설치관리그룹/사업별수용가등록관리_등록해지대상재확인")]
        사업별수용가등록관리_등록해지대상재확인 = 73,

        //검침관리
        [Display(Name = "검침관리", GroupName = "검침관리", Prompt = "GROUP_MENU/ALL/ALL", Description = "검침관리그룹")]
        검침관리 = 74,
        /// <summary>
        /// 검침관리종합정보 at 75 is NO_TOTAL_MENU, while its seven parts at 76 to 82 are TOTAL_MENU. Each
        /// part's Description names it in parentheses after the shared prefix, as (일단위 이력조회) for
        /// 77.
        /// </summary>
        [Display(Name = "검침관리종합정보", GroupName = "검침관리", Prompt = "NO_TOTAL_MENU/ALL/ALL", Description = "검침관리그룹/검침관리종합정보(사용안함:탭별 서브 메뉴 사용)")]
        검침관리종합정보 = 75,
        [Display(Name = "일/시단위 통합조회", GroupName = "검침관리", Prompt = "TOTAL_MENU/고객사/ALL", Description = "검침관리그룹/검침관리종합정보(일/시단위 통합조회)")]
        검침관리종합정보_일_시단위통합조회 = 76,
        [Display(Name = "일단위 이력조회", GroupName = "검침관리", Prompt = "TOTAL_MENU/고객사/ALL", Description = "검침관리그룹/검침관리종합정보(일단위 이력조회)")]
        검침관리종합정보_일단위이력조회 = 77,
        [Display(Name = "시단위 이력조회", GroupName = "검침관리", Prompt = "TOTAL_MENU/고객사/ALL", Description = "검침관리그룹/검침관리종합정보(시단위 이력조회)")]
        검침관리종합정보_시단위이력조회 = 78,
        /// <summary>
        /// Of the seven 검침관리종합정보 parts, only 검침관리종합정보_실시간검침조회 at 79 has ALL in the second Prompt
        /// field. The other six use 고객사.
        /// </summary>
        [Display(Name = "실시간 검침조회", GroupName = "검침관리", Prompt = "TOTAL_MENU/ALL/ALL", Description = "검침관리그룹/검침관리종합정보(실시간 검침조회)")]
        검침관리종합정보_실시간검침조회 = 79,
        [Display(Name = "기간별 사용량비교", GroupName = "검침관리", Prompt = "TOTAL_MENU/고객사/ALL", Description = "검침관리그룹/검침관리종합정보(기간별사용량비교)")]
        검침관리종합정보_기간별사용량비교 = 80,
        [Display(Name = "월과금 사용량분석", GroupName = "검침관리", Prompt = "TOTAL_MENU/고객사/ALL", Description = "검침관리그룹/검침관리종합정보(월과금사용량분석)")]
        검침관리종합정보_월과금사용량분석 = 81,
        /// <summary>
        /// The identifier adds 알람 and drops the slash of its Name 경보/이상 분석현황, so converting between
        /// identifier and Name by text substitution does not work here.
        /// </summary>
        [Display(Name = "경보/이상 분석현황", GroupName = "검침관리", Prompt = "TOTAL_MENU/고객사/ALL", Description = "검침관리그룹/검침관리종합정보(경보/이상 분석현황)")]
        검침관리종합정보_경보이상알람분석현황 = 82,
        [Display(Name = "월과금 사용량 연계이력", GroupName = "검침관리", Prompt = "MENU/고객사/ALL", Description = "검침관리그룹/월과금사용량연계이력")]
        월과금사용량연계이력 = 83,
        [Display(Name = "수기검침 내역관리", GroupName = "검침관리", Prompt = "MENU/고객사/ALL", Description = "검침관리그룹/수기검침 내역관리")]
        수기검침내역관리 = 84,
        [Display(Name = "수기검침 내역등록", GroupName = "검침관리", Prompt = "NO_MENU/고객사/ALL", Description = "검침관리그룹/수기검침 내역등록")]
        수기검침내역등록 = 85,
        /// <summary>
        /// 검침값SNS알림관리 and its two entries at 86 to 88 sit among the 검침관리 members in source, but
        /// their GroupName is 유지관리 and their Description starts 유지관리그룹/. Grouping by GroupName
        /// lists them under 유지관리.
        /// </summary>
        [Display(Name = "검침값 SNS 알림관리", GroupName = "유지관리", Prompt = "MENU/고객사/ALL", Description = "유지관리그룹/검침값 SNS 알림관리")]
        검침값SNS알림관리 = 86,
        [Display(Name = "검침값 SNS알림관리 대상관리", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/검침값 SNS알림관리 알림설정 및 대상등록")]
        검침값SNS알림관리_대상관리 = 87,
        [Display(Name = "검침값 SNS알림관리 전송이력", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/검침값 SNS알림관리 전송이력")]
        검침값SNS알림관리_전송이력 = 88,
        [Display(Name = "유수율 연계분석", GroupName = "검침관리", Prompt = "MENU/고객사/ALL", Description = "검침관리그룹/유수율_연계분석")]
        유수율연계분석 = 89,
        [Display(Name = "GIS 분포분석", GroupName = "검침관리", Prompt = "MENU/고객사/ALL", Description = "검침관리그룹/GIS분포분석")]
        GIS분포분석 = 90,
        /// <summary>
        /// 유수율연계분석 and GIS분포분석 at 89 and 90 are MENU with 고객사. The three 구역사용량조회 entries at 91 to
        /// 93 are NO_MENU and differ only by the suffix _일, _시 or _과금.
        /// </summary>
        [Display(Name = "구역사용량조회(일)", GroupName = "검침관리", Prompt = "NO_MENU/고객사/ALL", Description = "검침관리그룹/구역사용량조회(일)")]
        구역사용량조회_일 = 91,
        [Display(Name = "구역사용량조회(시)", GroupName = "검침관리", Prompt = "NO_MENU/고객사/ALL", Description = "검침관리그룹/구역사용량조회(시)")]
        구역사용량조회_시 = 92,
        [Display(Name = "구역사용량조회(과금)", GroupName = "검침관리", Prompt = "NO_MENU/고객사/ALL", Description = "검침관리그룹/구역사용량조회(과금)")]
        구역사용량조회_과금 = 93,

        /// <summary>
        /// 장비별이력조회 at 94 has a Description with no group path at all, only its own Name text, so
        /// Description cannot be relied on to carry a group prefix.
        /// </summary>
        [Display(Name = "장비별이력조회", GroupName = "검침관리", Prompt = "NO_MENU/고객사/ALL", Description = "장비별이력조회")]
        장비별이력조회 = 94,

        //유지관리
        [Display(Name = "유지관리", GroupName = "유지관리", Prompt = "GROUP_MENU/ALL/ALL", Description = "유지관리그룹")]
        유지관리 = 95,
        /// <summary>
        /// 유지관리종합정보 at 96 is NO_TOTAL_MENU with ALL/ALL. Its parts at 97 to 100 are TOTAL_MENU,
        /// while 업무관리게시판 and 민원관리게시판 at 101 and 102 are NO_TOTAL_MENU with 고객사. One Description
        /// prefix thus covers entries of both kinds.
        /// </summary>
        [Display(Name = "유지관리 종합정보", GroupName = "유지관리", Prompt = "NO_TOTAL_MENU/ALL/ALL", Description = "유지관리그룹/유지관리종합정보")]
        유지관리종합정보 = 96,
        [Display(Name = "원격대상 변동현황 게시판", GroupName = "유지관리", Prompt = "TOTAL_MENU/고객사/ALL", Description = "유지관리그룹/유지관리종합정보(원격대상 변동현황게시판)")]
        유지관리종합정보_원격대상변동현황게시판 = 97,
        [Display(Name = "수용가 메모관리 게시판", GroupName = "유지관리", Prompt = "TOTAL_MENU/ALL/ALL", Description = "유지관리그룹/유지관리종합정보(수용가 메모관리게시판)")]
        유지관리종합정보_수용가메모관리게시판 = 98,
        [Display(Name = "유지관리 게시판", GroupName = "유지관리", Prompt = "TOTAL_MENU/ALL/ALL", Description = "유지관리그룹/유지관리종합정보(유지관리 게시판)")]
        유지관리종합정보_유지관리게시판 = 99,
        /// <summary>
        /// 유지관리종합정보_AS요청게시판 at 100 is joined later by 유지관리종합정보_AS승인게시판 at 239, which is TOTAL_MENU,
        /// and by _처리현황 and _승인관리 at 240 and 241, which are NO_TOTAL_MENU. All of them use the
        /// Description prefix 유지관리그룹/유지관리종합정보.
        /// </summary>
        [Display(Name = "AS요청 게시판", GroupName = "유지관리", Prompt = "TOTAL_MENU/ALL/ALL", Description = "유지관리그룹/유지관리종합정보(AS요청 게시판)")]
        유지관리종합정보_AS요청게시판 = 100,
        [Display(Name = "업무관리 게시판", GroupName = "유지관리", Prompt = "NO_TOTAL_MENU/고객사/ALL", Description = "유지관리그룹/유지관리종합정보(업무관리 게시판)")]
        유지관리종합정보_업무관리게시판 = 101,
        [Display(Name = "민원관리 게시판", GroupName = "유지관리", Prompt = "NO_TOTAL_MENU/고객사/ALL", Description = "유지관리그룹/유지관리종합정보(민원관리 게시판)")]
        유지관리종합정보_민원관리게시판 = 102,

        /// <summary>
        /// 수용가별종합정보 at 103 and its eight parts at 104 to 111 are all NO_MENU. Among them only
        /// 수용가별종합정보_월과금연계이력 at 108 uses 고객사, and the rest use ALL.
        /// </summary>
        [Display(Name = "수용가별종합정보", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/수용가별종합정보")]
        수용가별종합정보 = 103,
        [Display(Name = "수용가정보", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/수용가별종합정보(수용가정보)")]
        수용가별종합정보_수용가정보 = 104,
        [Display(Name = "단말기정보", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/수용가별종합정보(단말기정보)")]
        수용가별종합정보_단말기정보 = 105,
        [Display(Name = "검침이력(일)", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/수용가별종합정보(검침이력_일)")]
        수용가별종합정보_검침이력_일 = 106,
        [Display(Name = "검침이력(시)", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/수용가별종합정보(검침이력_시)")]
        수용가별종합정보_검침이력_시 = 107,
        [Display(Name = "월과금연계이력", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/수용가별종합정보(월과금연계이력)")]
        수용가별종합정보_월과금연계이력 = 108,
        [Display(Name = "경보/이상", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/수용가별종합정보(경보_이상)")]
        수용가별종합정보_경보_이상_알람 = 109,
        [Display(Name = "AS요청현황", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/수용가별종합정보(AS요청현황)")]
        수용가별종합정보_AS요청현황 = 110,
        [Display(Name = "통신현황", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/수용가별종합정보(통신현황)")]
        수용가별종합정보_통신현황 = 111,
        /// <summary>
        /// 수용가별유지관리이력 at 112 is a separate member from the 수용가별종합정보 set above it, though the
        /// identifiers share the 수용가별 start. A prefix test on that text would also catch 103 to
        /// 111.
        /// </summary>
        [Display(Name = "수용가별유지관리이력", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/수용가별유지관리이력")]
        수용가별유지관리이력 = 112,


        /// <summary>
        /// The Names from 113 to 117 begin 사용량/지침, while the identifiers begin 이상사용량. The
        /// identifier is not formed from the Name here.
        /// </summary>
        [Display(Name = "사용량/지침 이상 감지기준 설정관리", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/이상사용량 감지기준 설정관리")]
        이상사용량감지기준설정관리 = 113,
        [Display(Name = "사용량/지침 이상 감지 예외관리", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/이상사용량 감지 예외관리")]
        이상사용량감지예외관리 = 114,
        [Display(Name = "사용량/지침 이상 감지 예외등록", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/이상사용량 감지 예외등록")]
        이상사용량감지예외등록 = 115,
        /// <summary>
        /// 이상사용량감지예외등록_수용가별 at 116 and _업종_구경별 at 117 repeat the Name of 이상사용량감지예외등록 at 115. Their
        /// Descriptions are short, 수용가별 설정 and 업종/구경별 설정, with no group path, so only the
        /// identifier and Description separate the three.
        /// </summary>
        [Display(Name = "사용량/지침 이상 감지 예외등록", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "수용가별 설정")]
        이상사용량감지예외등록_수용가별 = 116,
        [Display(Name = "사용량/지침 이상 감지 예외등록", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "업종/구경별 설정")]
        이상사용량감지예외등록_업종_구경별 = 117,
        [Display(Name = "경보감지 제외등록", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/경보감지 제외등록")]
        경보감지_제외등록 = 118,
        [Display(Name = "경보감지 대상관리", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/경보감지 대상관리")]
        경보감지_대상관리 = 119,

        [Display(Name = "유지관리게시판 - 상세보기", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/유지관리게시판 - 상세보기 - 사용안함")]
        유지관리게시판_상세보기 = 120,
        /// <summary>
        /// The four AS요청게시판 entries at 121 to 124 are NO_MENU/ALL/ALL. AS요청승인 and AS요청거절, declared
        /// much later at 243 and 244, share that Prompt and GroupName.
        /// </summary>
        [Display(Name = "AS요청게시판(접수)", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/AS요청게시판(접수)")]
        AS요청게시판_접수 = 121,
        [Display(Name = "AS요청게시판(결과등록)", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/AS요청게시판(결과등록)")]
        AS요청게시판_결과등록 = 122,
        [Display(Name = "AS요청게시판(상세)", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/AS요청게시판(상세)")]
        AS요청게시판_상세 = 123,
        [Display(Name = "AS요청게시판(이력등록)", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/AS요청게시판(이력등록)")]
        AS요청게시판_이력등록 = 124,

        /// <summary>
        /// The 업무관리게시판 entries at 125 to 127 use 고객사, like 유지관리종합정보_업무관리게시판 at 101. The 수용가메모게시판
        /// pair at 128 and 129 uses ALL, like 유지관리종합정보_수용가메모관리게시판 at 98.
        /// </summary>
        [Display(Name = "업무관리게시판(문의/요청등록)", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/업무관리게시판(문의/요청등록)")]
        업무관리게시판_문의_요청등록 = 125,

        [Display(Name = "업무관리게시판(처리등록)", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/업무관리게시판(처리등록)")]
        업무관리게시판_처리등록 = 126,

        [Display(Name = "업무관리게시판(상세보기)", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/업무관리게시판(상세보기)")]
        업무관리게시판_상세보기 = 127,

        [Display(Name = "수용가메모게시판(등록)", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/수용가메모게시판(등록)")]
        수용가메모게시판_등록 = 128,
        [Display(Name = "수용가메모게시판(상세보기)", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/수용가메모게시판(상세보기)")]
        수용가메모게시판_상세보기 = 129,

        /// <summary>
        /// The 민원관리게시판 entries at 130 and 131 use 고객사, the same scope as 유지관리종합정보_민원관리게시판 at 102.
        /// </summary>
        [Display(Name = "민원관리게시판(민원처리)", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/민원관리게시판(민원처리)")]
        민원관리게시판_민원처리 = 130,

        [Display(Name = "민원관리게시판(상세보기)", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/민원관리게시판(상세보기)")]
        민원관리게시판_상세보기 = 131,

        /// <summary>
        /// 수용가_변동이력 and 원격단말기_변동이력 at 132 and 133 are NO_MENU/ALL/ALL, and no MENU or TOTAL_MENU
        /// member in 유지관리 shares their identifier stem.
        /// </summary>
        [Display(Name = "수용가 변동이력", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/수용가 변동이력")]
        수용가_변동이력 = 132,
        [Display(Name = "원격단말기 변동이력", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/원격단말기 변동이력")]
        원격단말기_변동이력 = 133,
        [Display(Name = "작업사진 촬영예시", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/작업사진촬영예시")]
        유지관리_작업사진촬영예시 = 134,

        //AS 업체설정
        [Display(Name = "단말기 AS업체 대상관리", GroupName = "유지관리", Prompt = "MENU/고객사/ALL", Description = "유지관리그룹/단말기 AS업체 대상관리")]
        AS업체_대상관리_단말기 = 135,
        [Display(Name = "단말기 AS업체 대상관리(등록/수정)", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/단말기 AS업체 대상관리(등록/수정)")]
        AS업체_대상관리_단말기_등록수정 = 136,
        [Display(Name = "단말기 AS업체 유지관리이력", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/단말기 AS업체 유지관리이력")]
        AS업체_유지관리이력_단말기 = 137,
        /// <summary>
        /// In the AS업체 block from 135 to 140, only AS업체_대상관리_단말기 at 135 is MENU. Its 계량기
        /// counterpart AS업체_대상관리_계량기 at 138 is NO_MENU. The related AS업체설정 entries at 245 to 248
        /// use ALL rather than the 고객사 used here.
        /// </summary>
        [Display(Name = "계량기 AS업체 대상관리", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/계량기 AS업체 대상관리")]
        AS업체_대상관리_계량기 = 138,
        [Display(Name = "계량기 AS업체 대상관리(등록/수정)", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/계량기 AS업체 대상관리(등록/수정)")]
        AS업체_대상관리_계량기_등록수정 = 139,
        [Display(Name = "계량기 AS업체 유지관리이력", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/계량기 AS업체 유지관리이력")]
        AS업체_유지관리이력_계량기 = 140,

        //통신관리
        [Display(Name = "통신관리", GroupName = "통신관리", Prompt = "GROUP_MENU/ALL/ALL", Description = "통신관리그룹")]
        통신관리 = 141,
        /// <summary>
        /// 통신관리종합정보 at 142 is the one TOTAL_MENU entry in 통신관리. 통신현황분석 at 143 is NO_MENU while its
        /// _일 and _시 variants at 144 and 145 are MENU, so here the variants, not the parent, are
        /// the MENU entries.
        /// </summary>
        [Display(Name = "통신관리 종합정보", GroupName = "통신관리", Prompt = "TOTAL_MENU/고객사/ALL", Description = "통신관리그룹/통신관리종합정보")]
        통신관리종합정보 = 142,
        [Display(Name = "통신현황 분석", GroupName = "통신관리", Prompt = "NO_MENU/ALL/ALL", Description = "통신관리그룹/통신현황분석")]
        통신현황분석 = 143,
        [Display(Name = "통신현황 분석(일)", GroupName = "통신관리", Prompt = "MENU/ALL/ALL", Description = "통신관리그룹/통신현황분석(일)")]
        통신현황분석_일 = 144,
        [Display(Name = "통신현황 분석(시)", GroupName = "통신관리", Prompt = "MENU/ALL/ALL", Description = "통신관리그룹/통신현황분석(시)")]
        통신현황분석_시 = 145,
        [Display(Name = "통신현황분석 표보기(일)", GroupName = "통신관리", Prompt = "NO_MENU/ALL/ALL", Description = "통신관리그룹/통신현황분석-표보기(일)")]
        통신현황분석_일_표보기 = 146,
        [Display(Name = "통신현황분석 표보기(시)", GroupName = "통신관리", Prompt = "NO_MENU/ALL/ALL", Description = "통신관리그룹/통신현황분석-표보기(시)")]
        통신현황분석_시_표보기 = 147,
        [Display(Name = "통신시험", GroupName = "통신관리", Prompt = "NO_MENU/ALL/ALL", Description = "통신관리그룹/통신시험")]
        통신시험 = 148,
        [Display(Name = "통신시험(지정기기 서버수신 데이터검증)", GroupName = "통신관리", Prompt = "NO_MENU/ALL/ALL", Description = "통신관리그룹/통신시험(지정기기 서버수신 데이터검증)")]
        통신시험_지정기기서버수신데이터검증 = 149,
        [Display(Name = "통신시험(지정기기 수신로그 조회)", GroupName = "통신관리", Prompt = "NO_MENU/ALL/ALL", Description = "통신관리그룹/통신시험(지정기기 수신로그 조회)")]
        통신시험_지정기기수신로그조회 = 150,
        /// <summary>
        /// 통신현황기간별분석 at 151 is MENU with 고객사, and its four parts at 152 to 155 are NO_MENU with
        /// 고객사. Each part's Name is the parent Name followed by a parenthesis or by -표보기.
        /// </summary>
        [Display(Name = "통신현황 기간별분석", GroupName = "통신관리", Prompt = "MENU/고객사/ALL", Description = "통신관리그룹/통신현황 기간별분석")]
        통신현황기간별분석 = 151,
        [Display(Name = "통신현황 기간별분석(통신타입별)", GroupName = "통신관리", Prompt = "NO_MENU/고객사/ALL", Description = "통신관리그룹/통신현황 기간별분석(통신타입별)")]
        통신현황기간별분석_통신타입별 = 152,
        [Display(Name = "통신현황 기간별분석(단말기업체(제조사별))", GroupName = "통신관리", Prompt = "NO_MENU/고객사/ALL", Description = "통신관리그룹/통신현황 기간별분석(단말기업체(제조사별))")]
        통신현황기간별분석_단말기업체제조사별 = 153,
        [Display(Name = "통신현황 기간별분석(사업/단말기업체(제조사별))", GroupName = "통신관리", Prompt = "NO_MENU/고객사/ALL", Description = "통신관리그룹/통신현황 기간별분석(사업/단말기업체(제조사별))")]
        통신현황기간별분석_사업_단말기업체제조사별 = 154,
        [Display(Name = "통신현황 기간별분석-표보기", GroupName = "통신관리", Prompt = "NO_MENU/고객사/ALL", Description = "통신관리그룹/통신현황 기간별분석(표보기)")]
        통신현황기간별분석_표보기 = 155,
        [Display(Name = "통신현황 수용가별 분석", GroupName = "통신관리", Prompt = "MENU/ALL/ALL", Description = "통신관리그룹/통신현황수용가별현황분석")]
        통신현황수용가별현황분석 = 156,
        /// <summary>
        /// 통신원본분석 and 통신원본검증유틸 at 157 and 158 are the last named 통신관리 members. The group's only
        /// other members are the lettered ones at 384 to 403.
        /// </summary>
        [Display(Name = "통신원본 분석", GroupName = "통신관리", Prompt = "NO_MENU/ALL/ALL", Description = "통신관리그룹/통신원본분석")]
        통신원본분석 = 157,
        [Display(Name = "통신원본 검증유틸", GroupName = "통신관리", Prompt = "NO_MENU/ALL/ALL", Description = "통신관리그룹/통신원본검증유틸")]
        통신원본검증유틸 = 158,
        
        //단말기 자산관리
        [Display(Name = "단말기 자산관리", GroupName = "단말기자산관리", Prompt = "GROUP_MENU/ALL/ALL", Description = "단말기자산관리그룹")]
        단말기자산관리 = 159,
        /// <summary>
        /// 단말기자산관리 at 159 heads its group with GROUP_MENU/ALL/ALL, and 원격단말기종합정보 at 160 is its
        /// TOTAL_MENU entry with 고객사.
        /// </summary>
        [Display(Name = "원격단말기 종합정보", GroupName = "단말기자산관리", Prompt = "TOTAL_MENU/고객사/ALL", Description = "단말기자산관리그룹/원격단말기종합정보")]
        원격단말기종합정보 = 160,
        /// <summary>
        /// 원격단말기자산관리 at 161 is MENU with ALL. The entries at 162 to 166 that follow are NO_MENU
        /// with 고객사.
        /// </summary>
        [Display(Name = "원격단말기 자산관리", GroupName = "단말기자산관리", Prompt = "MENU/ALL/ALL", Description = "단말기자산관리그룹/원격단말기자산관리")]
        원격단말기자산관리 = 161,
        [Display(Name = "원격단말기 해지관리", GroupName = "단말기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "단말기자산관리그룹/원격단말기해지관리")]
        원격단말기해지관리 = 162,
        [Display(Name = "원격단말기 자산통계", GroupName = "단말기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "단말기자산관리그룹/원격단말기자산통계")]
        원격단말기자산통계 = 163,
        [Display(Name = "현장회수 대상분석", GroupName = "단말기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "단말기자산관리그룹/현장회수대상분석")]
        현장회수대상분석 = 164,
        [Display(Name = "폐기처리 대상분석", GroupName = "단말기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "단말기자산관리그룹/폐기처리대상분석")]
        폐기처리대상분석 = 165,
        [Display(Name = "통신해지 대상분석", GroupName = "단말기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "단말기자산관리그룹/통신해지대상분석")]
        통신해지대상분석 = 166,
        /// <summary>
        /// 통신비트렌드분석 at 167 is MENU, and its three views at 168 to 170 are NO_MENU with 고객사. Each
        /// view differs only by the text in parentheses.
        /// </summary>
        [Display(Name = "통신비 트랜드 분석", GroupName = "단말기자산관리", Prompt = "MENU/고객사/ALL", Description = "단말기자산관리그룹/통신비트렌드분석")]
        통신비트렌드분석 = 167,
        [Display(Name = "통신비 트랜드 분석(통신타입별)", GroupName = "단말기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "단말기자산관리그룹/통신비트렌드분석(통신타입별)")]
        통신비트렌드분석_통신타입별 = 168,
        [Display(Name = "통신비 트랜드 분석(단기품목별)", GroupName = "단말기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "단말기자산관리그룹/통신비트렌드분석(단기품목별)")]
        통신비트렌드분석_단기품목별 = 169,
        [Display(Name = "통신비 트랜드 분석(기기상태별)", GroupName = "단말기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "단말기자산관리그룹/통신비트렌드분석(기기상태별)")]
        통신비트렌드분석_기기상태별 = 170,
        [Display(Name = "원격단말기 등록관리", GroupName = "단말기자산관리", Prompt = "MENU/ALL/ALL", Description = "단말기자산관리그룹/원격단말기등록관리")]
        원격단말기등록관리 = 171,
        [Display(Name = "통신비 단가관리", GroupName = "단말기자산관리", Prompt = "MENU/고객사/ALL", Description = "단말기자산관리그룹/통신비단가관리")]
        통신비단가관리 = 172,
        /// <summary>
        /// The four 대상재확인 entries at 173 to 176 sit inside the 단말기자산관리 values and have Descriptions
        /// that start 단말기자산관리그룹/, but their GroupName is 설치관리. Grouping by GroupName and splitting
        /// Description at the slash give different groups for these values.
        /// </summary>
        [Display(Name = "설치취소(회수) 대상재확인", GroupName = "설치관리", Prompt = "NO_MENU/고객사/ALL", Description = "단말기자산관리그룹/설치취소_회수_대상재확인")]
        설치취소_회수_대상재확인 = 173,
        [Display(Name = "자산취소(등록취소) 대상재확인", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "단말기자산관리그룹/자산취소_등록취소_대상재확인")]
        자산취소_등록취소_대상재확인 = 174,
        [Display(Name = " 폐기처리(불용) 대상재확인", GroupName = "설치관리", Prompt = "NO_MENU/고객사/ALL", Description = "단말기자산관리그룹/폐기처리_불용_대상재확인")]
        폐기처리_불용_대상재확인 = 175,
        [Display(Name = " 폐기처리(분실) 대상재확인", GroupName = "설치관리", Prompt = "NO_MENU/고객사/ALL", Description = "단말기자산관리그룹/폐기처리_분실_대상재확인")]
        폐기처리_분실_대상재확인 = 176,


        [Display(Name = "신규원격단말기등록및검증", GroupName = "단말기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "단말기자산관리그룹/신규원격단말기등록및검증")]
        신규원격단말기등록및검증 = 177,
        /// <summary>
        /// 관리필요단말기현황 at 178 is MENU with ALL. Its five parts at 179 to 183 are NO_MENU: 179 and 183
        /// use ALL and 180 to 182 use 고객사.
        /// </summary>
        [Display(Name = "관리필요 단말기현황", GroupName = "단말기자산관리", Prompt = "MENU/ALL/ALL", Description = "단말기자산관리그룹/관리필요단말기현황")]
        관리필요단말기현황 = 178,
        [Display(Name = "설치취소/회수 단말관리", GroupName = "단말기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "단말기자산관리그룹/관리필요단말기현황_설치취소_회수_단말관리")]
        관리필요단말기현황_설치취소_회수_단말관리 = 179,
        [Display(Name = "폐기처리/통신해지 단말관리", GroupName = "단말기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "단말기자산관리그룹/관리필요단말기현황_폐기처리_통신해지_단말관리")]
        관리필요단말기현황_폐기처리_통신해지_단말관리 = 180,
        [Display(Name = "재약정필요 단말관리", GroupName = "단말기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "단말기자산관리그룹/관리필요단말기현황_재약정필요_단말관리")]
        관리필요단말기현황_재약정필요_단말관리 = 181,
        [Display(Name = "확인불가/서버수신 단말관리", GroupName = "단말기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "단말기자산관리그룹/관리필요단말기현황_확인불가_서버수신_단말관리")]
        관리필요단말기현황_확인불가_서버수신_단말관리 = 182,
        [Display(Name = "재전송 과다 단말관리", GroupName = "단말기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "단말기자산관리그룹/관리필요단말기현황_재전송_과다_단말관리")]
        관리필요단말기현황_재전송_과다_단말관리 = 183,
        [Display(Name = "통신해지 목록 출력이력", GroupName = "단말기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "단말기자산관리그룹/통신해지_목록_출력이력")]
        통신해지_목록_출력이력 = 184,
        [Display(Name = "단말기 회수등록", GroupName = "단말기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "단말기자산관리그룹/단말기_회수등록")]
        단말기_회수등록 = 185,

        
        /// <summary>
        /// 해지신청_출력방식_재확인 at 186 is the last value before 계량기자산관리 at 187. 단말기자산관리 members declared
        /// later, such as 단말기일괄설정변경 at 233 and the lettered entries from 344, still join that group
        /// through GroupName.
        /// </summary>
        [Display(Name = "해지신청 출력방식 재확인", GroupName = "단말기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "단말기자산관리그룹/해지신청_출력방식_재확인")]
        해지신청_출력방식_재확인 = 186,



        //계량기 자산관리
        [Display(Name = "계량기 자산관리", GroupName = "계량기자산관리", Prompt = "GROUP_MENU/ALL/ALL", Description = "계량기자산관리그룹")]
        계량기자산관리 = 187,
        /// <summary>
        /// 계량기자산관리 at 187 heads its group with GROUP_MENU/ALL/ALL, and 계량기종합정보 at 188 is its
        /// TOTAL_MENU entry with 고객사.
        /// </summary>
        [Display(Name = "계량기 작업 종합정보", GroupName = "계량기자산관리", Prompt = "TOTAL_MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기종합정보")]
        계량기종합정보 = 188,
        [Display(Name = "계량기 사업등록 관리", GroupName = "계량기자산관리", Prompt = "MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기사업등록관리")]
        계량기사업등록관리 = 189,
        /// <summary>
        /// 계량기사업등록관리 at 189 and its _상세보기 at 190 follow the same MENU then NO_MENU pattern as
        /// 사업정보등록관리 at 46 and 47.
        /// </summary>
        [Display(Name = "계량기 사업등록관리_상세보기", GroupName = "계량기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기사업등록관리_상세보기")]
        계량기사업등록관리_상세보기 = 190,
        [Display(Name = "계량기 자산통계", GroupName = "계량기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기자산통계")]
        계량기자산통계 = 191,
        [Display(Name = "계량기 등록/반출 관리", GroupName = "계량기자산관리", Prompt = "MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기등록반출관리")]
        계량기등록반출관리 = 192,
        [Display(Name = "계량기 작업등록 관리", GroupName = "계량기자산관리", Prompt = "MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기작업등록관리")]
        계량기작업등록관리 = 193,
        /// <summary>
        /// 계량기작업등록관리 at 193 and _신규등록 at 194 share the Name 계량기 작업등록 관리 and differ in Prompt, MENU
        /// against NO_MENU. _작업취소관리 at 195 has its own Name beginning 사업별.
        /// </summary>
        [Display(Name = "계량기 작업등록 관리", GroupName = "계량기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기작업등록관리_신규등록")]
        계량기작업등록관리_신규등록 = 194,
        [Display(Name = "사업별 작업등록 관리(작업취소관리)", GroupName = "계량기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기작업등록관리_작업취소관리")]
        계량기작업등록관리_작업취소관리 = 195,
        [Display(Name = "계량기 작업등록 재확인", GroupName = "계량기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기작업등록재확인")]
        계량기작업등록재확인 = 196,
        /// <summary>
        /// The Name of 계량기작업결과이력 at 197 ends (교체,폐전). 계량기작업결과이력_신설 at 261 and its 등록, 상세보기 and 승인
        /// entries at 262 to 264 form a separate chain with the same identifier prefix, so a prefix
        /// test catches both.
        /// </summary>
        [Display(Name = "계량기 작업결과 이력(교체,폐전)", GroupName = "계량기자산관리", Prompt = "MENU/ALL/ALL", Description = "계량기자산관리그룹/계량기작업결과이력")]
        계량기작업결과이력 = 197,
        [Display(Name = "계량기 작업자 등록관리", GroupName = "계량기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기작업자등록관리")]
        계량기작업자등록관리 = 198,
        [Display(Name = "계량기 작업자 등록현황", GroupName = "계량기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기작업자등록현황")]
        계량기작업자등록현황 = 199,
        [Display(Name = "계량기 작업진행 GIS상황판", GroupName = "계량기자산관리", Prompt = "MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기작업진행GIS상황판")]
        계량기작업진행GIS상황판 = 200,
        [Display(Name = "계량기 작업진행 트랜드", GroupName = "계량기자산관리", Prompt = "MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기작업진행트랜드")]
        계량기작업진행트랜드 = 201,
        /// <summary>
        /// Like 계량기작업결과이력 at 197, 계량기작업동파이력 at 202 and 계량기작업자별작업현황조회 at 206 are MENU with ALL. The
        /// other MENU entries between 187 and 206 use 고객사.
        /// </summary>
        [Display(Name = "계량기 작업 동파이력", GroupName = "계량기자산관리", Prompt = "MENU/ALL/ALL", Description = "계량기자산관리그룹/계량기작업동파이력")]
        계량기작업동파이력 = 202,
        [Display(Name = "계량기 작업자간 대상관리", GroupName = "계량기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기작업자간대상관리")]
        계량기작업자간대상관리 = 203,
        [Display(Name = "계량기 작업자간 대상관리(작업자간대상관리)", GroupName = "계량기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기작업자간대상관리(작업자간대상관리)")]
        계량기작업자간대상관리_작업자간대상관리 = 204,
        [Display(Name = "계량기 작업자간 대상관리(작업자대상초기화)", GroupName = "계량기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기작업자간대상관리(작업자대상초기화)")]
        계량기작업자간대상관리_작업자대상초기화 = 205,
        [Display(Name = "계량기 작업자별 작업현황 조회", GroupName = "계량기자산관리", Prompt = "MENU/ALL/ALL", Description = "계량기자산관리그룹/계량기작업자별작업현황조회")]
        계량기작업자별작업현황조회 = 206,





        //환경설정
        [Display(Name = "환경설정", GroupName = "환경설정", Prompt = "GROUP_MENU/고객사/슈퍼관리자", Description = "환경설정그룹")]
        환경설정 = 207,
        /// <summary>
        /// 환경설정 at 207 and every entry from 208 to 219 carry 슈퍼관리자 in the third Prompt field. The
        /// only other members with that value are the 라이선스 and AAA entries at 279 to 283;
        /// everywhere else the third field is ALL or Prompt is empty.
        /// </summary>
        [Display(Name = "권한 관리", GroupName = "환경설정", Prompt = "MENU/고객사/슈퍼관리자", Description = "환경설정그룹/권한 관리")]
        환경설정_권한관리 = 208,
        /// <summary>
        /// Each 환경설정 screen from 208 to 219 is a MENU entry followed by an _등록수정 entry marked
        /// NO_MENU, six pairs in all. A new screen added in this pattern would take two fresh
        /// values.
        /// </summary>
        [Display(Name = "권한 관리(등록수정)", GroupName = "환경설정", Prompt = "NO_MENU/고객사/슈퍼관리자", Description = "환경설정그룹/권한 관리/등록수정")]
        환경설정_권한관리_등록수정 = 209,
        [Display(Name = "사용자 관리", GroupName = "환경설정", Prompt = "MENU/고객사/슈퍼관리자", Description = "환경설정그룹/사용자 관리")]
        환경설정_사용자관리 = 210,
        [Display(Name = "사용자 관리(등록수정)", GroupName = "환경설정", Prompt = "NO_MENU/고객사/슈퍼관리자", Description = "환경설정그룹/사용자 관리/등록수정")]
        환경설정_사용자관리_등록수정 = 211,
        [Display(Name = "사업소 관리", GroupName = "환경설정", Prompt = "MENU/고객사/슈퍼관리자", Description = "환경설정그룹/사업소 관리")]
        환경설정_사업소관리 = 212,
        [Display(Name = "사업소 관리(등록수정)", GroupName = "환경설정", Prompt = "NO_MENU/고객사/슈퍼관리자", Description = "환경설정그룹/사업소 관리/등록수정")]
        환경설정_사업소관리_등록수정 = 213,
        [Display(Name = "업체 관리", GroupName = "환경설정", Prompt = "MENU/고객사/슈퍼관리자", Description = "환경설정그룹/업체 관리")]
        환경설정_업체관리 = 214,
        [Display(Name = "업체 관리(등록수정)", GroupName = "환경설정", Prompt = "NO_MENU/고객사/슈퍼관리자", Description = "환경설정그룹/업체 관리/등록수정")]
        환경설정_업체관리_등록수정 = 215,
        [Display(Name = "업체별 통신타입 관리", GroupName = "환경설정", Prompt = "MENU/고객사/슈퍼관리자", Description = "환경설정그룹/업체별 통신타입 관리")]
        환경설정_업체별통신타입관리 = 216,
        [Display(Name = "업체별 통신타입 관리(등록수정)", GroupName = "환경설정", Prompt = "NO_MENU/고객사/슈퍼관리자", Description = "환경설정그룹/업체별통신타입 관리/등록수정")]
        환경설정_업체별통신타입관리_등록수정 = 217,
        [Display(Name = "공통코드 관리", GroupName = "환경설정", Prompt = "MENU/고객사/슈퍼관리자", Description = "환경설정그룹/공통코드 관리")]
        환경설정_공통코드관리 = 218,
        [Display(Name = "공통코드 관리(등록수정)", GroupName = "환경설정", Prompt = "NO_MENU/고객사/슈퍼관리자", Description = "환경설정그룹/공통코드 관리/등록수정")]
        환경설정_공통코드관리_등록수정 = 219,
        /// <summary>
        /// 환경설정_기술지원 at 220 is the only member with 개발사 in the second Prompt field. Its third field
        /// is ALL, not the 슈퍼관리자 the other named 환경설정 entries use.
        /// </summary>
        [Display(Name = "기술지원", GroupName = "환경설정", Prompt = "MENU/개발사/ALL", Description = "환경설정그룹/기술지원")]
        환경설정_기술지원 = 220,

        // 서브패널
        [Display(Name = "서브패널", GroupName = "서브패널", Prompt = "", Description = "부가정보그룹(서브패널)")]
        SUBPANEL = 221,
        /// <summary>
        /// SUBPANEL at 221 and its five parts at 222 to 226 share GroupName 서브패널 and an empty
        /// Prompt. SUBPANEL_계량기작업자등록현황 at 226 mirrors the identifier of 계량기작업자등록현황 at 199, which is
        /// in 계량기자산관리 and has a filled Prompt.
        /// </summary>
        [Display(Name = "수용가상세정보", GroupName = "서브패널", Prompt = "", Description = "부가정보그룹(서브패널)/수용가상세정보")]
        SUBPANEL_수용가상세정보 = 222,
        [Display(Name = "수용가검침정보", GroupName = "서브패널", Prompt = "", Description = "부가정보그룹(서브패널)/수용가검침정보")]
        SUBPANEL_수용가검침정보 = 223,
        [Display(Name = "원격단말기상세정보", GroupName = "서브패널", Prompt = "", Description = "부가정보그룹(서브패널)/원격단말기상세정보")]
        SUBPANEL_원격단말기상세정보 = 224,
        [Display(Name = "계량기상세정보", GroupName = "서브패널", Prompt = "", Description = "부가정보그룹(서브패널)/계량기상세정보")]
        SUBPANEL_계량기상세정보 = 225,
        [Display(Name = "계량기작업자등록현황", GroupName = "서브패널", Prompt = "", Description = "부가정보그룹(서브패널)/계량기작업자등록현황")]
        SUBPANEL_계량기작업자등록현황 = 226,

        /// <summary>
        /// 준공사진저장_기간별_사진보기 at 227 and 월과금_정례일_지침출력 at 228 return to GroupName 설치관리 after the 서브패널
        /// block. From here on the values no longer follow group order, so only GroupName decides
        /// grouping.
        /// </summary>
        [Display(Name = "기간별 사진저장 사진보기", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "설치관리그룹/준공사진저장(기간별)-사진보기")]
        준공사진저장_기간별_사진보기 = 227,
        [Display(Name = "월과금정례일지침출력", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "설치관리그룹/월과금정례일지침출력")]
        월과금_정례일_지침출력 = 228,

        [Display(Name = "기간별 사진저장(계량기)", GroupName = "계량기자산관리", Prompt = "MENU/ALL/ALL", Description = "계량기자산관리그룹/준공사진저장(기간별)")]
        사진저장_기간별_계량기 = 229,
        [Display(Name = "기간별 사진저장 사진보기", GroupName = "계량기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "계량기자산관리그룹/준공사진저장(기간별)-사진보기")]
        사진저장_기간별_계량기_사진보기 = 230,

        /// <summary>
        /// 원격사업_지정금지_사유등록 at 231 is NO_MENU and 원격사업_지정금지_목록관리 at 232 is MENU. Both are 설치관리 with
        /// ALL/ALL.
        /// </summary>
        [Display(Name = "원격사업 지정금지 사유등록", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "설치관리그룹/원격사업 지정금지 사유등록")]
        원격사업_지정금지_사유등록 = 231,
        [Display(Name = "원격사업 지정금지 목록관리", GroupName = "설치관리", Prompt = "MENU/ALL/ALL", Description = "설치관리그룹/원격사업 지정금지 목록관리")]
        원격사업_지정금지_목록관리 = 232,
        /// <summary>
        /// 단말기일괄설정변경 at 233 belongs to 단말기자산관리 by GroupName, though it is declared between 설치관리 and
        /// 계량기자산관리 members.
        /// </summary>
        [Display(Name = "단말기 일괄 설정변경", GroupName = "단말기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "단말기자산관리그룹/단말기일괄설정변경")]
        단말기일괄설정변경 = 233,

        /// <summary>
        /// These three 계량기 entries share one Name, like the 단말기 set at 159. Only Description
        /// separates them; as there, the first is the MENU entry.
        /// </summary>
        [Display(Name = "계량기 설치변경 요청관리", GroupName = "계량기자산관리", Prompt = "MENU/ALL/ALL", Description = "계량기자산관리그룹/계량기 설치관리 설치변경요청관리(설치이전)")]
        계량기_설치변경요청관리_설치이전 = 234,
        [Display(Name = "계량기 설치변경 요청관리", GroupName = "계량기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "계량기자산관리그룹/계량기 설치관리 설치변경 요청관리(설치취소)")]
        계량기_설치변경요청관리_설치취소 = 235,
        [Display(Name = "계량기 설치변경 요청관리", GroupName = "계량기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "계량기자산관리그룹/계량기 설치관리 설치변경요청관리(교체목록 일괄등록)")]
        계량기_설치변경요청관리_교체목록일괄등록 = 236,
        /// <summary>
        /// 계량기_설치변경요청관리_교체목록일괄등록_업로드이력 at 237 uses 고객사 where the three entries above it use ALL,
        /// matching the 설치관리 counterpart at 70.
        /// </summary>
        [Display(Name = "계량기 설치변경요청관리(교체목록 일괄등록 업로드이력)", GroupName = "계량기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기 설치관리 설치변경요청관리(교체목록 일괄등록 업로드이력: 계량기)")]
        계량기_설치변경요청관리_교체목록일괄등록_업로드이력 = 237,
        [Display(Name = "거절사유등록", GroupName = "계량기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기 설치관리 설치변경요청관리 거절사유등록")]
        계량기_설치변경요청관리_거절사유등록 = 238,

        [Display(Name = "AS승인 게시판", GroupName = "유지관리", Prompt = "TOTAL_MENU/ALL/ALL", Description = "유지관리그룹/유지관리종합정보(AS승인 게시판)")]
        유지관리종합정보_AS승인게시판 = 239,

        [Display(Name = "AS요청 처리현황", GroupName = "유지관리", Prompt = "NO_TOTAL_MENU/ALL/ALL", Description = "유지관리그룹/유지관리종합정보(AS요청 게시판/처리현황)")]
        유지관리종합정보_AS요청게시판_처리현황 = 240,

        [Display(Name = "AS접수 승인관리", GroupName = "유지관리", Prompt = "NO_TOTAL_MENU/ALL/ALL", Description = "유지관리그룹/유지관리종합정보(AS요청 게시판/승인관리)")]
        유지관리종합정보_AS요청게시판_승인관리 = 241,

        /// <summary>
        /// 유지관리현황정보 at 242 is NO_TOTAL_MENU, yet its Description path is 유지관리그룹/유지관리현황정보 and not
        /// under 유지관리종합정보 like the other NO_TOTAL_MENU entries of the group.
        /// </summary>
        [Display(Name = "유지관리현황정보", GroupName = "유지관리", Prompt = "NO_TOTAL_MENU/ALL/ALL", Description = "유지관리그룹/유지관리현황정보(전체현황요약)")]
        유지관리현황정보 = 242,


        [Display(Name = "AS요청 승인", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/AS요청 승인")]
        AS요청승인 = 243,
        [Display(Name = "AS요청 거절", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/AS요청 거절")]
        AS요청거절 = 244,

        [Display(Name = "AS업체 설정 현황(단말기)", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/AS업체 설정 현황(단말기)")]
        AS업체설정현황 = 245,
        [Display(Name = "AS업체 설정(단말기)", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/AS업체 설정(단말기)")]
        AS업체설정 = 246,
        [Display(Name = "AS업체 설정 현황(계량기)", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/AS업체 설정 현황(계량기)")]
        AS업체설정현황_계량기 = 247,
        [Display(Name = "AS업체 설정(계량기)", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/AS업체 설정(계량기)")]
        AS업체설정_계량기 = 248,


        /// <summary>
        /// 대표사진등록 at 249 and its 원격단말기 and 계량기 variants at 250 and 251 are all NO_MENU/ALL/ALL. The
        /// variant is visible in the identifier suffix, the Name prefix and the Description
        /// parenthesis.
        /// </summary>
        [Display(Name = "대표 사진 등록", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/대표 사진 등록")]
        대표사진등록 = 249,
        [Display(Name = "원격단말기 대표 사진 등록", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/대표 사진 등록(원격단말기)")]
        대표사진등록_원격단말기 = 250,
        [Display(Name = "계량기 대표 사진 등록", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/대표 사진 등록(계량기)")]
        대표사진등록_계량기 = 251,

        /// <summary>
        /// AS접수현황SNS알림관리 at 252 and its two entries follow the same MENU then two NO_MENU shape
        /// with 고객사 as 검침값SNS알림관리 at 86 to 88, and both sets use GroupName 유지관리.
        /// </summary>
        [Display(Name = "AS접수현황 SNS 알림관리", GroupName = "유지관리", Prompt = "MENU/고객사/ALL", Description = "유지관리그룹/AS접수현황 SNS 알림관리")]
        AS접수현황SNS알림관리 = 252,
        [Display(Name = "AS접수현황 SNS알림관리 대상관리", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/AS접수현황 SNS알림관리 알림설정 및 대상등록")]
        AS접수현황SNS알림관리_대상관리 = 253,
        [Display(Name = "AS접수현황 SNS알림관리 전송이력", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/AS접수현황 SNS알림관리 전송이력")]
        AS접수현황SNS알림관리_전송이력 = 254,
        /// <summary>
        /// 통신이상AS접수자동설정 and AS자동승인설정 at 255 and 256 are NO_MENU with 고객사, and no MENU member shares
        /// their identifier stem.
        /// </summary>
        [Display(Name = "통신이상 AS접수 자동설정", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/통신이상 AS접수 자동설정")]
        통신이상AS접수자동설정 = 255,
        [Display(Name = "AS자동승인설정", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/AS자동승인설정")]
        AS자동승인설정 = 256,

        /// <summary>
        /// The three 계량기수용가연결 entries have scope ALL; the first is the MENU entry, its two tabs
        /// are NO_MENU.
        /// </summary>
        [Display(Name = "계량기 수용가연결 관리", GroupName = "계량기자산관리", Prompt = "MENU/ALL/ALL", Description = "계량기자산관리그룹/계량기 수용가연결 관리(임시수용가할당관리)")]
        계량기수용가연결관리 = 257,
        [Display(Name = "계량기 수용가연결", GroupName = "계량기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "계량기자산관리그룹/계량기 수용가연결(임시수용가할당관리)")]
        계량기수용가연결관리_수용가연결 = 258,
        [Display(Name = "계량기 수용가연결 이력", GroupName = "계량기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "계량기자산관리그룹/계량기 수용가연결 이력(임시수용가할당관리)")]
        계량기수용가연결관리_수용가연결이력 = 259,
        [Display(Name = "기간별 사진저장 사진대지 출력", GroupName = "계량기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "계량기자산관리그룹/준공사진저장(기간별)-사진대지 출력")]
        사진저장_기간별_계량기_사진대지_출력 = 260,
        [Display(Name = "계량기 작업결과 이력(신설)", GroupName = "계량기자산관리", Prompt = "MENU/ALL/ALL", Description = "계량기자산관리그룹/계량기작업결과이력(신설)")]
        계량기작업결과이력_신설 = 261,

        [Display(Name = "계량기 작업결과 등록", GroupName = "계량기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "계량기자산관리그룹/계량기작업결과등록")]
        계량기작업결과이력_신설_등록 = 262,
        [Display(Name = "계량기 작업결과 상세보기", GroupName = "계량기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기작업결과상세보기")]
        계량기작업결과이력_신설_상세보기 = 263,
        [Display(Name = "계량기 작업결과 이력(신설) 승인", GroupName = "계량기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기작업결과이력(신설) 승인")]
        계량기작업결과이력_신설_승인 = 264,


        /// <summary>
        /// 계량기_작업정보 and 계량기_작업결과_변경 at 265 and 266 are NO_MENU/ALL/ALL. The 계량기_설비작업 chain at 267
        /// to 269 follows the MENU, NO_MENU, NO_MENU shape, and its _상세보기 uses 고객사.
        /// </summary>
        [Display(Name = "계량기 작업정보", GroupName = "계량기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "계량기자산관리그룹/계량기 작업정보")]
        계량기_작업정보 = 265,
        [Display(Name = "작업결과 변경", GroupName = "계량기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "계량기자산관리그룹/계량기 작업결과 변경")]
        계량기_작업결과_변경 = 266,
        [Display(Name = "계량기 설비작업 이력", GroupName = "계량기자산관리", Prompt = "MENU/ALL/ALL", Description = "계량기자산관리그룹/계량기 설비작업 이력")]
        계량기_설비작업_이력 = 267,
        [Display(Name = "계량기 설비작업 등록", GroupName = "계량기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "계량기자산관리그룹/계량기 설비작업 등록")]
        계량기_설비작업_등록 = 268,
        [Display(Name = "계량기 설비작업 등록 상세보기", GroupName = "계량기자산관리", Prompt = "NO_MENU/고객사/ALL", Description = "계량기자산관리그룹/계량기 설비작업 등록 상세보기")]
        계량기_설비작업_등록_상세보기 = 269,

        /// <summary>
        /// 현장정보_재등록_이력 at 270 is MENU with ALL and 현장정보_재등록 at 271 uses ALL, while _상세보기 and _승인 at
        /// 272 and 273 use 고객사. This is the same split as the 계량기작업결과이력_신설 chain at 261 to 264.
        /// </summary>
        [Display(Name = "현장정보 재등록 이력", GroupName = "유지관리", Prompt = "MENU/ALL/ALL", Description = "유지관리그룹/현장정보 재등록 이력")]
        현장정보_재등록_이력 = 270,
        [Display(Name = "현장정보 재등록", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/현장정보 재등록")]
        현장정보_재등록 = 271,
        [Display(Name = "현장정보 재등록 상세보기", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/현장정보 재등록 상세보기")]
        현장정보_재등록_상세보기 = 272,
        [Display(Name = "현장정보 재등록 승인", GroupName = "유지관리", Prompt = "NO_MENU/고객사/ALL", Description = "유지관리그룹/현장정보 재등록 승인")]
        현장정보_재등록_승인 = 273,

        [Display(Name = "AS결과 처리등록 연결안내", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/AS결과 처리등록 연결안내")]
        AS결과_처리등록_연결안내 = 274,

        [Display(Name = "단말기 설치변경 요청관리", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "설치관리그룹/설치관리 설치변경요청관리(설치맞교환)")]
        설치관리_설치변경요청관리_설치맞교환 = 275,

        /// <summary>
        /// 하자만료일변경_단말기 at 276 has a Description with no 설치관리그룹/ prefix, only its own text with a
        /// parenthesis.
        /// </summary>
        [Display(Name = "단말기 하자만료일변경", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "단말기 하자만료일변경(적용하자만료일 변경)")]
        하자만료일변경_단말기 = 276,

        /// <summary>
        /// The two 수기검침 entries at 277 and 278 have Descriptions starting 검침관리/ rather than
        /// 검침관리그룹/, while GroupName is 검침관리. A check on the Description prefix 검침관리그룹 would miss
        /// them.
        /// </summary>
        [Display(Name = "수기검침 일괄업로드 검증결과", GroupName = "검침관리", Prompt = "NO_MENU/ALL/ALL", Description = "검침관리/수기검침 일괄업로드 검증결과확인")]
        수기검침_일괄업로드_검증결과확인 = 277,
        [Display(Name = "수기검침 업로드 및 검증", GroupName = "검침관리", Prompt = "NO_MENU/ALL/ALL", Description = "검침관리/수기검침_업로드_및_검증")]
        수기검침_업로드_검증 = 278,


        /// <summary>
        /// 환경설정_라이선스관리 at 279 and 환경설정_AAA관리 at 282 follow the MENU plus NO_MENU _등록수정 pattern of
        /// 208 to 219. 환경설정_라이선스관리_AAA at 281 is a third NO_MENU entry under 279.
        /// </summary>
        [Display(Name = "라이선스 현황", GroupName = "환경설정", Prompt = "MENU/고객사/슈퍼관리자", Description = "환경설정그룹/라이선스 현황")]
        환경설정_라이선스관리 = 279,
        [Display(Name = "라이선스 현황(등록수정)", GroupName = "환경설정", Prompt = "NO_MENU/고객사/슈퍼관리자", Description = "환경설정그룹/라이선스 현황/등록수정")]
        환경설정_라이선스관리_등록수정 = 280,
        [Display(Name = "라이선스 현황(AAA)", GroupName = "환경설정", Prompt = "NO_MENU/고객사/슈퍼관리자", Description = "환경설정그룹/라이선스 현황/AAA")]
        환경설정_라이선스관리_AAA = 281,

        [Display(Name = "AAA 관리", GroupName = "환경설정", Prompt = "MENU/고객사/슈퍼관리자", Description = "환경설정그룹/AAA 관리")]
        환경설정_AAA관리 = 282,
        [Display(Name = "AAA 관리(등록수정)", GroupName = "환경설정", Prompt = "NO_MENU/고객사/슈퍼관리자", Description = "환경설정그룹/AAA 관리/등록수정")]
        환경설정_AAA관리_등록수정 = 283,



        /// <summary>
        /// The twenty 유지관리 entries from 284 to 303 carry the letter suffixes AAAA to TTTT, all
        /// NO_MENU/ALL/ALL. The same twenty-wide block repeats for 검침관리 at 304, 설치관리 at 324,
        /// 단말기자산관리 at 344, 계량기자산관리 at 364, 통신관리 at 384, 사업관리 at 404 and 환경설정 at 424. A member is
        /// its block start plus 0 to 19; for example 304 + 4 = 308 is 검침관리_EEEE.
        /// </summary>
        [Display(Name = "유지관리_AAAA", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/유지관리_AAAA")]
        유지관리_AAAA = 284,
        [Display(Name = "유지관리_BBBB", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/유지관리_BBBB")]
        유지관리_BBBB = 285,
        [Display(Name = "유지관리_CCCC", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/유지관리_CCCC")]
        유지관리_CCCC = 286,
        [Display(Name = "유지관리_DDDD", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/유지관리_DDDD")]
        유지관리_DDDD = 287,
        [Display(Name = "유지관리_EEEE", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/유지관리_EEEE")]
        유지관리_EEEE = 288,
        /// <summary>
        /// Within the lettered blocks, several members reuse the Name and Description text of an
        /// earlier member of the same block, so Display text does not identify an entry here; only
        /// the identifier and the value do.
        /// </summary>
        [Display(Name = "유지관리_DDDD", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/유지관리_DDDD")]
        유지관리_FFFF = 289,
        [Display(Name = "유지관리_EEEE", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/유지관리_EEEE")]
        유지관리_GGGG = 290,
        [Display(Name = "유지관리_DDDD", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/유지관리_DDDD")]
        유지관리_HHHH = 291,
        [Display(Name = "유지관리_EEEE", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/유지관리_EEEE")]
        유지관리_IIII = 292,
        [Display(Name = "유지관리_DDDD", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/유지관리_DDDD")]
        유지관리_JJJJ = 293,
        [Display(Name = "유지관리_KKKK", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/유지관리_KKKK")]
        유지관리_KKKK = 294,
        [Display(Name = "유지관리_LLLL", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/유지관리_LLLL")]
        유지관리_LLLL = 295,
        [Display(Name = "유지관리_MMMM", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/유지관리_MMMM")]
        유지관리_MMMM = 296,
        [Display(Name = "유지관리_NNNN,", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/유지관리_NNNN,")]
        유지관리_NNNN = 297,
        [Display(Name = "유지관리_OOOO", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/유지관리_OOOO")]
        유지관리_OOOO = 298,
        [Display(Name = "유지관리_PPPP,", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/유지관리_PPPP,")]
        유지관리_PPPP = 299,
        [Display(Name = "유지관리_QQQQ", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/유지관리_QQQQ")]
        유지관리_QQQQ = 300,
        [Display(Name = "유지관리_RRRR,", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/유지관리_RRRR,")]
        유지관리_RRRR = 301,
        [Display(Name = "유지관리_SSSS", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/유지관리_SSSS")]
        유지관리_SSSS = 302,
        [Display(Name = "유지관리_TTTT,", GroupName = "유지관리", Prompt = "NO_MENU/ALL/ALL", Description = "유지관리그룹/유지관리_TTTT,")]
        유지관리_TTTT = 303,

        /// <summary>
        /// The lettered 검침관리 entries use ALL in the second field, while many named 검침관리 screens use
        /// 고객사. They are numbered far from 검침관리 at 74, so a test on the value range would miss them
        /// where GroupName does not.
        /// </summary>
        [Display(Name = "검침관리_AAAA", GroupName = "검침관리", Prompt = "NO_MENU/ALL/ALL", Description = "검침관리그룹/검침관리_AAAA")]
        검침관리_AAAA = 304,
        [Display(Name = "검침관리_BBBB", GroupName = "검침관리", Prompt = "NO_MENU/ALL/ALL", Description = "검침관리그룹/검침관리_BBBB")]
        검침관리_BBBB = 305,
        [Display(Name = "검침관리_CCCC", GroupName = "검침관리", Prompt = "NO_MENU/ALL/ALL", Description = "검침관리그룹/검침관리_CCCC")]
        검침관리_CCCC = 306,
        [Display(Name = "검침관리_DDDD", GroupName = "검침관리", Prompt = "NO_MENU/ALL/ALL", Description = "검침관리그룹/검침관리_DDDD")]
        검침관리_DDDD = 307,
        [Display(Name = "검침관리_EEEE", GroupName = "검침관리", Prompt = "NO_MENU/ALL/ALL", Description = "검침관리그룹/검침관리_EEEE")]
        검침관리_EEEE = 308,
        [Display(Name = "검침관리_DDDD", GroupName = "검침관리", Prompt = "NO_MENU/ALL/ALL", Description = "검침관리그룹/검침관리_DDDD")]
        검침관리_FFFF = 309,
        [Display(Name = "검침관리_EEEE", GroupName = "검침관리", Prompt = "NO_MENU/ALL/ALL", Description = "검침관리그룹/검침관리_EEEE")]
        검침관리_GGGG = 310,
        [Display(Name = "검침관리_DDDD", GroupName = "검침관리", Prompt = "NO_MENU/ALL/ALL", Description = "검침관리그룹/검침관리_DDDD")]
        검침관리_HHHH = 311,
        [Display(Name = "검침관리_EEEE", GroupName = "검침관리", Prompt = "NO_MENU/ALL/ALL", Description = "검침관리그룹/검침관리_EEEE")]
        검침관리_IIII = 312,
        [Display(Name = "검침관리_DDDD", GroupName = "검침관리", Prompt = "NO_MENU/ALL/ALL", Description = "검침관리그룹/검침관리_DDDD")]
        검침관리_JJJJ = 313,
        [Display(Name = "검침관리_KKKK", GroupName = "검침관리", Prompt = "NO_MENU/ALL/ALL", Description = "검침관리그룹/검침관리_KKKK")]
        검침관리_KKKK = 314,
        [Display(Name = "검침관리_LLLL", GroupName = "검침관리", Prompt = "NO_MENU/ALL/ALL", Description = "검침관리그룹/검침관리_LLLL")]
        검침관리_LLLL = 315,
        [Display(Name = "검침관리_MMMM", GroupName = "검침관리", Prompt = "NO_MENU/ALL/ALL", Description = "검침관리그룹/검침관리_MMMM")]
        검침관리_MMMM = 316,
        [Display(Name = "검침관리_NNNN,", GroupName = "검침관리", Prompt = "NO_MENU/ALL/ALL", Description = "검침관리그룹/검침관리_NNNN,")]
        검침관리_NNNN = 317,
        [Display(Name = "검침관리_OOOO", GroupName = "검침관리", Prompt = "NO_MENU/ALL/ALL", Description = "검침관리그룹/검침관리_OOOO")]
        검침관리_OOOO = 318,
        [Display(Name = "검침관리_PPPP,", GroupName = "검침관리", Prompt = "NO_MENU/ALL/ALL", Description = "검침관리그룹/검침관리_PPPP,")]
        검침관리_PPPP = 319,
        [Display(Name = "검침관리_QQQQ", GroupName = "검침관리", Prompt = "NO_MENU/ALL/ALL", Description = "검침관리그룹/검침관리_QQQQ")]
        검침관리_QQQQ = 320,
        [Display(Name = "검침관리_RRRR,", GroupName = "검침관리", Prompt = "NO_MENU/ALL/ALL", Description = "검침관리그룹/검침관리_RRRR,")]
        검침관리_RRRR = 321,
        [Display(Name = "검침관리_SSSS", GroupName = "검침관리", Prompt = "NO_MENU/ALL/ALL", Description = "검침관리그룹/검침관리_SSSS")]
        검침관리_SSSS = 322,
        [Display(Name = "검침관리_TTTT,", GroupName = "검침관리", Prompt = "NO_MENU/ALL/ALL", Description = "검침관리그룹/검침관리_TTTT,")]
        검침관리_TTTT = 323,

        /// <summary>
        /// The lettered 설치관리 entries at 324 to 343 begin with 설치관리_, the same identifier prefix as
        /// named members such as 설치관리_설치변경요청관리_설치이전 at 67, so a prefix test on the identifier
        /// matches both.
        /// </summary>
        [Display(Name = "설치관리_AAAA", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "설치관리그룹/설치관리_AAAA")]
        설치관리_AAAA = 324,
        [Display(Name = "설치관리_BBBB", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "설치관리그룹/설치관리_BBBB")]
        설치관리_BBBB = 325,
        [Display(Name = "설치관리_CCCC", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "설치관리그룹/설치관리_CCCC")]
        설치관리_CCCC = 326,
        [Display(Name = "설치관리_DDDD", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "설치관리그룹/설치관리_DDDD")]
        설치관리_DDDD = 327,
        [Display(Name = "설치관리_EEEE", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "설치관리그룹/설치관리_EEEE")]
        설치관리_EEEE = 328,
        [Display(Name = "설치관리_DDDD", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "설치관리그룹/설치관리_DDDD")]
        설치관리_FFFF = 329,
        [Display(Name = "설치관리_EEEE", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "설치관리그룹/설치관리_EEEE")]
        설치관리_GGGG = 330,
        [Display(Name = "설치관리_DDDD", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "설치관리그룹/설치관리_DDDD")]
        설치관리_HHHH = 331,
        [Display(Name = "설치관리_EEEE", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "설치관리그룹/설치관리_EEEE")]
        설치관리_IIII = 332,
        [Display(Name = "설치관리_DDDD", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "설치관리그룹/설치관리_DDDD")]
        설치관리_JJJJ = 333,
        [Display(Name = "설치관리_KKKK", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "설치관리그룹/설치관리_KKKK")]
        설치관리_KKKK = 334,
        [Display(Name = "설치관리_LLLL", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "설치관리그룹/설치관리_LLLL")]
        설치관리_LLLL = 335,
        [Display(Name = "설치관리_MMMM", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "설치관리그룹/설치관리_MMMM")]
        설치관리_MMMM = 336,
        [Display(Name = "설치관리_NNNN,", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "설치관리그룹/설치관리_NNNN,")]
        설치관리_NNNN = 337,
        [Display(Name = "설치관리_OOOO", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "설치관리그룹/설치관리_OOOO")]
        설치관리_OOOO = 338,
        [Display(Name = "설치관리_PPPP,", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "설치관리그룹/설치관리_PPPP,")]
        설치관리_PPPP = 339,
        [Display(Name = "설치관리_QQQQ", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "설치관리그룹/설치관리_QQQQ")]
        설치관리_QQQQ = 340,
        [Display(Name = "설치관리_RRRR,", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "설치관리그룹/설치관리_RRRR,")]
        설치관리_RRRR = 341,
        [Display(Name = "설치관리_SSSS", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "설치관리그룹/설치관리_SSSS")]
        설치관리_SSSS = 342,
        [Display(Name = "설치관리_TTTT,", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "설치관리그룹/설치관리_TTTT,")]
        설치관리_TTTT = 343,

        /// <summary>
        /// With this block, members whose GroupName is 단말기자산관리 lie at 159 to 172, 177 to 186, 233
        /// and 344 to 363. The values 173 to 176 in between belong to 설치관리.
        /// </summary>
        [Display(Name = "단말기자산관리_AAAA", GroupName = "단말기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "단말기자산관리그룹/단말기자산관리_AAAA")]
        단말기자산관리_AAAA = 344,
        [Display(Name = "단말기자산관리_BBBB", GroupName = "단말기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "단말기자산관리그룹/단말기자산관리_BBBB")]
        단말기자산관리_BBBB = 345,
        [Display(Name = "단말기자산관리_CCCC", GroupName = "단말기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "단말기자산관리그룹/단말기자산관리_CCCC")]
        단말기자산관리_CCCC = 346,
        [Display(Name = "단말기자산관리_DDDD", GroupName = "단말기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "단말기자산관리그룹/단말기자산관리_DDDD")]
        단말기자산관리_DDDD = 347,
        [Display(Name = "단말기자산관리_EEEE", GroupName = "단말기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "단말기자산관리그룹/단말기자산관리_EEEE")]
        단말기자산관리_EEEE = 348,
        [Display(Name = "단말기자산관리_DDDD", GroupName = "단말기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "단말기자산관리그룹/단말기자산관리_DDDD")]
        단말기자산관리_FFFF = 349,
        [Display(Name = "단말기자산관리_EEEE", GroupName = "단말기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "단말기자산관리그룹/단말기자산관리_EEEE")]
        단말기자산관리_GGGG = 350,
        [Display(Name = "단말기자산관리_DDDD", GroupName = "단말기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "단말기자산관리그룹/단말기자산관리_DDDD")]
        단말기자산관리_HHHH = 351,
        [Display(Name = "단말기자산관리_EEEE", GroupName = "단말기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "단말기자산관리그룹/단말기자산관리_EEEE")]
        단말기자산관리_IIII = 352,
        [Display(Name = "단말기자산관리_DDDD", GroupName = "단말기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "단말기자산관리그룹/단말기자산관리_DDDD")]
        단말기자산관리_JJJJ = 353,
        [Display(Name = "단말기자산관리_KKKK", GroupName = "단말기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "단말기자산관리그룹/단말기자산관리_KKKK")]
        단말기자산관리_KKKK = 354,
        [Display(Name = "단말기자산관리_LLLL", GroupName = "단말기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "단말기자산관리그룹/단말기자산관리_LLLL")]
        단말기자산관리_LLLL = 355,
        [Display(Name = "단말기자산관리_MMMM", GroupName = "단말기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "단말기자산관리그룹/단말기자산관리_MMMM")]
        단말기자산관리_MMMM = 356,
        [Display(Name = "단말기자산관리_NNNN,", GroupName = "단말기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "단말기자산관리그룹/단말기자산관리_NNNN,")]
        단말기자산관리_NNNN = 357,
        [Display(Name = "단말기자산관리_OOOO", GroupName = "단말기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "단말기자산관리그룹/단말기자산관리_OOOO")]
        단말기자산관리_OOOO = 358,
        [Display(Name = "단말기자산관리_PPPP,", GroupName = "단말기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "단말기자산관리그룹/단말기자산관리_PPPP,")]
        단말기자산관리_PPPP = 359,
        [Display(Name = "단말기자산관리_QQQQ", GroupName = "단말기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "단말기자산관리그룹/단말기자산관리_QQQQ")]
        단말기자산관리_QQQQ = 360,
        [Display(Name = "단말기자산관리_RRRR,", GroupName = "단말기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "단말기자산관리그룹/단말기자산관리_RRRR,")]
        단말기자산관리_RRRR = 361,
        [Display(Name = "단말기자산관리_SSSS", GroupName = "단말기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "단말기자산관리그룹/단말기자산관리_SSSS")]
        단말기자산관리_SSSS = 362,
        [Display(Name = "단말기자산관리_TTTT,", GroupName = "단말기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "단말기자산관리그룹/단말기자산관리_TTTT,")]
        단말기자산관리_TTTT = 363,


        /// <summary>
        /// With this block, members whose GroupName is 계량기자산관리 lie at 187 to 206, 229, 230, 234 to
        /// 238, 257 to 269 and 364 to 383.
        /// </summary>
        [Display(Name = "계량기자산관리_AAAA", GroupName = "계량기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "계량기자산관리그룹/계량기자산관리_AAAA")]
        계량기자산관리_AAAA = 364,
        [Display(Name = "계량기자산관리_BBBB", GroupName = "계량기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "계량기자산관리그룹/계량기자산관리_BBBB")]
        계량기자산관리_BBBB = 365,
        [Display(Name = "계량기자산관리_CCCC", GroupName = "계량기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "계량기자산관리그룹/계량기자산관리_CCCC")]
        계량기자산관리_CCCC = 366,
        [Display(Name = "계량기자산관리_DDDD", GroupName = "계량기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "계량기자산관리그룹/계량기자산관리_DDDD")]
        계량기자산관리_DDDD = 367,
        [Display(Name = "계량기자산관리_EEEE", GroupName = "계량기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "계량기자산관리그룹/계량기자산관리_EEEE")]
        계량기자산관리_EEEE = 368,
        [Display(Name = "계량기자산관리_DDDD", GroupName = "계량기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "계량기자산관리그룹/계량기자산관리_DDDD")]
        계량기자산관리_FFFF = 369,
        [Display(Name = "계량기자산관리_EEEE", GroupName = "계량기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "계량기자산관리그룹/계량기자산관리_EEEE")]
        계량기자산관리_GGGG = 370,
        [Display(Name = "계량기자산관리_DDDD", GroupName = "계량기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "계량기자산관리그룹/계량기자산관리_DDDD")]
        계량기자산관리_HHHH = 371,
        [Display(Name = "계량기자산관리_EEEE", GroupName = "계량기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "계량기자산관리그룹/계량기자산관리_EEEE")]
        계량기자산관리_IIII = 372,
        [Display(Name = "계량기자산관리_DDDD", GroupName = "계량기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "계량기자산관리그룹/계량기자산관리_DDDD")]
        계량기자산관리_JJJJ = 373,
        [Display(Name = "계량기자산관리_KKKK", GroupName = "계량기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "계량기자산관리그룹/계량기자산관리_KKKK")]
        계량기자산관리_KKKK = 374,
        [Display(Name = "계량기자산관리_LLLL", GroupName = "계량기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "계량기자산관리그룹/계량기자산관리_LLLL")]
        계량기자산관리_LLLL = 375,
        [Display(Name = "계량기자산관리_MMMM", GroupName = "계량기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "계량기자산관리그룹/계량기자산관리_MMMM")]
        계량기자산관리_MMMM = 376,
        [Display(Name = "계량기자산관리_NNNN,", GroupName = "계량기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "계량기자산관리그룹/계량기자산관리_NNNN,")]
        계량기자산관리_NNNN = 377,
        [Display(Name = "계량기자산관리_OOOO", GroupName = "계량기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "계량기자산관리그룹/계량기자산관리_OOOO")]
        계량기자산관리_OOOO = 378,
        [Display(Name = "계량기자산관리_PPPP,", GroupName = "계량기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "계량기자산관리그룹/계량기자산관리_PPPP,")]
        계량기자산관리_PPPP = 379,
        [Display(Name = "계량기자산관리_QQQQ", GroupName = "계량기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "계량기자산관리그룹/계량기자산관리_QQQQ")]
        계량기자산관리_QQQQ = 380,
        [Display(Name = "계량기자산관리_RRRR,", GroupName = "계량기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "계량기자산관리그룹/계량기자산관리_RRRR,")]
        계량기자산관리_RRRR = 381,
        [Display(Name = "계량기자산관리_SSSS", GroupName = "계량기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "계량기자산관리그룹/계량기자산관리_SSSS")]
        계량기자산관리_SSSS = 382,
        [Display(Name = "계량기자산관리_TTTT,", GroupName = "계량기자산관리", Prompt = "NO_MENU/ALL/ALL", Description = "계량기자산관리그룹/계량기자산관리_TTTT,")]
        계량기자산관리_TTTT = 383,


        /// <summary>
        /// With this block, members whose GroupName is 통신관리 lie at 141 to 158 and 384 to 403.
        /// </summary>
        [Display(Name = "통신관리_AAAA", GroupName = "통신관리", Prompt = "NO_MENU/ALL/ALL", Description = "통신관리그룹/통신관리_AAAA")]
        통신관리_AAAA = 384,
        [Display(Name = "통신관리_BBBB", GroupName = "통신관리", Prompt = "NO_MENU/ALL/ALL", Description = "통신관리그룹/통신관리_BBBB")]
        통신관리_BBBB = 385,
        [Display(Name = "통신관리_CCCC", GroupName = "통신관리", Prompt = "NO_MENU/ALL/ALL", Description = "통신관리그룹/통신관리_CCCC")]
        통신관리_CCCC = 386,
        [Display(Name = "통신관리_DDDD", GroupName = "통신관리", Prompt = "NO_MENU/ALL/ALL", Description = "통신관리그룹/통신관리_DDDD")]
        통신관리_DDDD = 387,
        [Display(Name = "통신관리_EEEE", GroupName = "통신관리", Prompt = "NO_MENU/ALL/ALL", Description = "통신관리그룹/통신관리_EEEE")]
        통신관리_EEEE = 388,
        [Display(Name = "통신관리_DDDD", GroupName = "통신관리", Prompt = "NO_MENU/ALL/ALL", Description = "통신관리그룹/통신관리_DDDD")]
        통신관리_FFFF = 389,
        [Display(Name = "통신관리_EEEE", GroupName = "통신관리", Prompt = "NO_MENU/ALL/ALL", Description = "통신관리그룹/통신관리_EEEE")]
        통신관리_GGGG = 390,
        [Display(Name = "통신관리_DDDD", GroupName = "통신관리", Prompt = "NO_MENU/ALL/ALL", Description = "통신관리그룹/통신관리_DDDD")]
        통신관리_HHHH = 391,
        [Display(Name = "통신관리_EEEE", GroupName = "통신관리", Prompt = "NO_MENU/ALL/ALL", Description = "통신관리그룹/통신관리_EEEE")]
        통신관리_IIII = 392,
        [Display(Name = "통신관리_DDDD", GroupName = "통신관리", Prompt = "NO_MENU/ALL/ALL", Description = "통신관리그룹/통신관리_DDDD")]
        통신관리_JJJJ = 393,
        [Display(Name = "통신관리_KKKK", GroupName = "통신관리", Prompt = "NO_MENU/ALL/ALL", Description = "통신관리그룹/통신관리_KKKK")]
        통신관리_KKKK = 394,
        [Display(Name = "통신관리_LLLL", GroupName = "통신관리", Prompt = "NO_MENU/ALL/ALL", Description = "통신관리그룹/통신관리_LLLL")]
        통신관리_LLLL = 395,
        [Display(Name = "통신관리_MMMM", GroupName = "통신관리", Prompt = "NO_MENU/ALL/ALL", Description = "통신관리그룹/통신관리_MMMM")]
        통신관리_MMMM = 396,
        [Display(Name = "통신관리_NNNN,", GroupName = "통신관리", Prompt = "NO_MENU/ALL/ALL", Description = "통신관리그룹/통신관리_NNNN,")]
        통신관리_NNNN = 397,
        [Display(Name = "통신관리_OOOO", GroupName = "통신관리", Prompt = "NO_MENU/ALL/ALL", Description = "통신관리그룹/통신관리_OOOO")]
        통신관리_OOOO = 398,
        [Display(Name = "통신관리_PPPP,", GroupName = "통신관리", Prompt = "NO_MENU/ALL/ALL", Description = "통신관리그룹/통신관리_PPPP,")]
        통신관리_PPPP = 399,
        [Display(Name = "통신관리_QQQQ", GroupName = "통신관리", Prompt = "NO_MENU/ALL/ALL", Description = "통신관리그룹/통신관리_QQQQ")]
        통신관리_QQQQ = 400,
        [Display(Name = "통신관리_RRRR,", GroupName = "통신관리", Prompt = "NO_MENU/ALL/ALL", Description = "통신관리그룹/통신관리_RRRR,")]
        통신관리_RRRR = 401,
        [Display(Name = "통신관리_SSSS", GroupName = "통신관리", Prompt = "NO_MENU/ALL/ALL", Description = "통신관리그룹/통신관리_SSSS")]
        통신관리_SSSS = 402,
        [Display(Name = "통신관리_TTTT,", GroupName = "통신관리", Prompt = "NO_MENU/ALL/ALL", Description = "통신관리그룹/통신관리_TTTT,")]
        통신관리_TTTT = 403,

        /// <summary>
        /// 사업관리 members lie at 36 to 47 and 404 to 423. These lettered entries use ALL in the
        /// second field, while every named 사업관리 member uses 고객사.
        /// </summary>
        [Display(Name = "사업관리_AAAA", GroupName = "사업관리", Prompt = "NO_MENU/ALL/ALL", Description = "사업관리그룹/사업관리_AAAA")]
        사업관리_AAAA = 404,
        [Display(Name = "사업관리_BBBB", GroupName = "사업관리", Prompt = "NO_MENU/ALL/ALL", Description = "사업관리그룹/사업관리_BBBB")]
        사업관리_BBBB = 405,
        [Display(Name = "사업관리_CCCC", GroupName = "사업관리", Prompt = "NO_MENU/ALL/ALL", Description = "사업관리그룹/사업관리_CCCC")]
        사업관리_CCCC = 406,
        [Display(Name = "사업관리_DDDD", GroupName = "사업관리", Prompt = "NO_MENU/ALL/ALL", Description = "사업관리그룹/사업관리_DDDD")]
        사업관리_DDDD = 407,
        [Display(Name = "사업관리_EEEE", GroupName = "사업관리", Prompt = "NO_MENU/ALL/ALL", Description = "사업관리그룹/사업관리_EEEE")]
        사업관리_EEEE = 408,
        [Display(Name = "사업관리_DDDD", GroupName = "사업관리", Prompt = "NO_MENU/ALL/ALL", Description = "사업관리그룹/사업관리_DDDD")]
        사업관리_FFFF = 409,
        [Display(Name = "사업관리_EEEE", GroupName = "사업관리", Prompt = "NO_MENU/ALL/ALL", Description = "사업관리그룹/사업관리_EEEE")]
        사업관리_GGGG = 410,
        [Display(Name = "사업관리_DDDD", GroupName = "사업관리", Prompt = "NO_MENU/ALL/ALL", Description = "사업관리그룹/사업관리_DDDD")]
        사업관리_HHHH = 411,
        [Display(Name = "사업관리_EEEE", GroupName = "사업관리", Prompt = "NO_MENU/ALL/ALL", Description = "사업관리그룹/사업관리_EEEE")]
        사업관리_IIII = 412,
        [Display(Name = "사업관리_DDDD", GroupName = "사업관리", Prompt = "NO_MENU/ALL/ALL", Description = "사업관리그룹/사업관리_DDDD")]
        사업관리_JJJJ = 413,
        [Display(Name = "사업관리_KKKK", GroupName = "사업관리", Prompt = "NO_MENU/ALL/ALL", Description = "사업관리그룹/사업관리_KKKK")]
        사업관리_KKKK = 414,
        [Display(Name = "사업관리_LLLL", GroupName = "사업관리", Prompt = "NO_MENU/ALL/ALL", Description = "사업관리그룹/사업관리_LLLL")]
        사업관리_LLLL = 415,
        [Display(Name = "사업관리_MMMM", GroupName = "사업관리", Prompt = "NO_MENU/ALL/ALL", Description = "사업관리그룹/사업관리_MMMM")]
        사업관리_MMMM = 416,
        [Display(Name = "사업관리_NNNN,", GroupName = "사업관리", Prompt = "NO_MENU/ALL/ALL", Description = "사업관리그룹/사업관리_NNNN,")]
        사업관리_NNNN = 417,
        [Display(Name = "사업관리_OOOO", GroupName = "사업관리", Prompt = "NO_MENU/ALL/ALL", Description = "사업관리그룹/사업관리_OOOO")]
        사업관리_OOOO = 418,
        [Display(Name = "사업관리_PPPP,", GroupName = "사업관리", Prompt = "NO_MENU/ALL/ALL", Description = "사업관리그룹/사업관리_PPPP,")]
        사업관리_PPPP = 419,
        [Display(Name = "사업관리_QQQQ", GroupName = "사업관리", Prompt = "NO_MENU/ALL/ALL", Description = "사업관리그룹/사업관리_QQQQ")]
        사업관리_QQQQ = 420,
        [Display(Name = "사업관리_RRRR,", GroupName = "사업관리", Prompt = "NO_MENU/ALL/ALL", Description = "사업관리그룹/사업관리_RRRR,")]
        사업관리_RRRR = 421,
        [Display(Name = "사업관리_SSSS", GroupName = "사업관리", Prompt = "NO_MENU/ALL/ALL", Description = "사업관리그룹/사업관리_SSSS")]
        사업관리_SSSS = 422,
        [Display(Name = "사업관리_TTTT,", GroupName = "사업관리", Prompt = "NO_MENU/ALL/ALL", Description = "사업관리그룹/사업관리_TTTT,")]
        사업관리_TTTT = 423,

        /// <summary>
        /// The lettered 환경설정 entries at 424 to 443 use NO_MENU/ALL/ALL. The named 환경설정 members at
        /// 207 to 219 and 279 to 283 instead carry 고객사 and 슈퍼관리자.
        /// </summary>
        [Display(Name = "환경설정_AAAA", GroupName = "환경설정", Prompt = "NO_MENU/ALL/ALL", Description = "환경설정그룹/환경설정_AAAA")]
        환경설정_AAAA = 424,
        [Display(Name = "환경설정_BBBB", GroupName = "환경설정", Prompt = "NO_MENU/ALL/ALL", Description = "환경설정그룹/환경설정_BBBB")]
        환경설정_BBBB = 425,
        [Display(Name = "환경설정_CCCC", GroupName = "환경설정", Prompt = "NO_MENU/ALL/ALL", Description = "환경설정그룹/환경설정_CCCC")]
        환경설정_CCCC = 426,
        [Display(Name = "환경설정_DDDD", GroupName = "환경설정", Prompt = "NO_MENU/ALL/ALL", Description = "환경설정그룹/환경설정_DDDD")]
        환경설정_DDDD = 427,
        [Display(Name = "환경설정_EEEE", GroupName = "환경설정", Prompt = "NO_MENU/ALL/ALL", Description = "환경설정그룹/환경설정_EEEE")]
        환경설정_EEEE = 428,
        [Display(Name = "환경설정_DDDD", GroupName = "환경설정", Prompt = "NO_MENU/ALL/ALL", Description = "환경설정그룹/환경설정_DDDD")]
        환경설정_FFFF = 429,
        [Display(Name = "환경설정_EEEE", GroupName = "환경설정", Prompt = "NO_MENU/ALL/ALL", Description = "환경설정그룹/환경설정_EEEE")]
        환경설정_GGGG = 430,
        [Display(Name = "환경설정_DDDD", GroupName = "환경설정", Prompt = "NO_MENU/ALL/ALL", Description = "환경설정그룹/환경설정_DDDD")]
        환경설정_HHHH = 431,
        [Display(Name = "환경설정_EEEE", GroupName = "환경설정", Prompt = "NO_MENU/ALL/ALL", Description = "환경설정그룹/환경설정_EEEE")]
        환경설정_IIII = 432,
        [Display(Name = "환경설정_DDDD", GroupName = "환경설정", Prompt = "NO_MENU/ALL/ALL", Description = "환경설정그룹/환경설정_DDDD")]
        환경설정_JJJJ = 433,
        [Display(Name = "환경설정_KKKK", GroupName = "환경설정", Prompt = "NO_MENU/ALL/ALL", Description = "환경설정그룹/환경설정_KKKK")]
        환경설정_KKKK = 434,
        [Display(Name = "환경설정_LLLL", GroupName = "환경설정", Prompt = "NO_MENU/ALL/ALL", Description = "환경설정그룹/환경설정_LLLL")]
        환경설정_LLLL = 435,
        [Display(Name = "환경설정_MMMM", GroupName = "환경설정", Prompt = "NO_MENU/ALL/ALL", Description = "환경설정그룹/환경설정_MMMM")]
        환경설정_MMMM = 436,
        [Display(Name = "환경설정_NNNN,", GroupName = "환경설정", Prompt = "NO_MENU/ALL/ALL", Description = "환경설정그룹/환경설정_NNNN,")]
        환경설정_NNNN = 437,
        [Display(Name = "환경설정_OOOO", GroupName = "환경설정", Prompt = "NO_MENU/ALL/ALL", Description = "환경설정그룹/환경설정_OOOO")]
        환경설정_OOOO = 438,
        [Display(Name = "환경설정_PPPP,", GroupName = "환경설정", Prompt = "NO_MENU/ALL/ALL", Description = "환경설정그룹/환경설정_PPPP,")]
        환경설정_PPPP = 439,
        [Display(Name = "환경설정_QQQQ", GroupName = "환경설정", Prompt = "NO_MENU/ALL/ALL", Description = "환경설정그룹/환경설정_QQQQ")]
        환경설정_QQQQ = 440,
        [Display(Name = "환경설정_RRRR,", GroupName = "환경설정", Prompt = "NO_MENU/ALL/ALL", Description = "환경설정그룹/환경설정_RRRR,")]
        환경설정_RRRR = 441,
        [Display(Name = "환경설정_SSSS", GroupName = "환경설정", Prompt = "NO_MENU/ALL/ALL", Description = "환경설정그룹/환경설정_SSSS")]
        환경설정_SSSS = 442,
        [Display(Name = "환경설정_TTTT,", GroupName = "환경설정", Prompt = "NO_MENU/ALL/ALL", Description = "환경설정그룹/환경설정_TTTT,")]
        환경설정_TTTT = 443,



        /// <summary>
        /// 미니뷰알람공지팝업 at 444 is the only member with GroupName 미니뷰.
        /// </summary>
        [Display(Name = "미니뷰 알람공지팝업", GroupName = "미니뷰", Prompt = "NO_MENU/ALL/ALL", Description = "미니뷰/미니뷰 알람공지팝업")]
        미니뷰알람공지팝업 = 444,

        /// <summary>
        /// 위치지도 and 로드뷰 at 445 and 446 are in 공용화면 but carry Prompt NO_MENU/ALL/ALL, unlike MAIN
        /// through 결선_리셋_방법예시, so an empty Prompt does not mark every 공용화면 entry.
        /// </summary>
        [Display(Name = "위치지도 화면", GroupName = "공용화면", Prompt = "NO_MENU/ALL/ALL", Description = "공용화면/위치지도")]
        위치지도 = 445,
        [Display(Name = "로드뷰", GroupName = "공용화면", Prompt = "NO_MENU/ALL/ALL", Description = "공용화면/로드뷰")]
        로드뷰 = 446,

        /// <summary>
        /// 업체전용메뉴 at 447 and its A and B entries at 448 and 449 form group 업체전용메뉴 with an empty
        /// Prompt, like the SIDEPANEL and SUBPANEL group entries.
        /// </summary>
        [Display(Name = "업체전용메뉴", GroupName = "업체전용메뉴", Prompt = "", Description = "업체전용메뉴")]
        업체전용메뉴 = 447,
        [Display(Name = "업체전용메뉴A", GroupName = "업체전용메뉴", Prompt = "", Description = "업체전용메뉴/업체전용메뉴A")]
        업체전용메뉴A = 448,
        [Display(Name = "업체전용메뉴B", GroupName = "업체전용메뉴", Prompt = "", Description = "업체전용메뉴/업체전용메뉴B")]
        업체전용메뉴B = 449,

        /// <summary>
        /// WEB_PAGE at 450 returns to GroupName 공용화면 with an empty Prompt, as the shared screens at
        /// 1 to 17 have.
        /// </summary>
        [Display(Name = "웹 페이지", GroupName = "공용화면", Prompt = "", Description = "공용화면/웹 페이지 화면(공용)")]
        WEB_PAGE = 450,
        /// <summary>
        /// TEST, TEST2 and MAIN_TEST share GroupName TEST, and DEBUG alone uses DEV. All four have
        /// an empty Prompt, and TEST and TEST2 have the same Description, so only the value or Name
        /// separates them.
        /// </summary>
        [Display(Name = "시험", GroupName = "TEST", Prompt = "", Description = "테스트용 메뉴")]
        TEST = 451,
        [Display(Name = "시험2", GroupName = "TEST", Prompt = "", Description = "테스트용 메뉴")]
        TEST2 = 452,
        [Display(Name = "MAIN_TEST", GroupName = "TEST", Prompt = "", Description = "MAIN_TEST테스트용 메뉴")]
        MAIN_TEST = 453,
        [Display(Name = "DEBUG", GroupName = "DEV", Prompt = "", Description = "디버그용 메뉴")]
        DEBUG = 454,
        /// <summary>
        /// 단말기설치정보_조회 at 455 is tied to 단말기설치정보 at 54 only through the identifier stem. Both are
        /// 설치관리 with NO_MENU/ALL/ALL.
        /// </summary>
        [Display(Name = "단말기 설치정보(조회)", GroupName = "설치관리", Prompt = "NO_MENU/ALL/ALL", Description = "설치관리그룹/단말기 설치정보(조회모드)")]
        단말기설치정보_조회 = 455,
        /// <summary>
        /// 파일다운로드 at 456 is the highest value. A new member needs an unused number such as 457,
        /// because the compiler accepts two members with the same value, and casts, ToString and
        /// switch cases would then not tell them apart.
        /// </summary>
        [Display(Name = "파일 다운로드", GroupName = "공용화면", Prompt = "", Description = "공용화면/파일 다운로드 진행 화면")]
        파일다운로드 = 456,


    }
}
