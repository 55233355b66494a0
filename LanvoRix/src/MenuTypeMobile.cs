/*
 * Defines the identifiers for the mobile client's screens, shared actions and business menu
 * groups. Each member carries a DataAnnotations Display attribute whose Name, GroupName, Prompt
 * and Description are readable through DisplayAttribute's getters. Values fall into three bands:
 * 1–17 are screens under GroupName 공용화면, 18–34 are actions under 공용기능, and 35–46 are six business
 * groups, each a GROUP_MENU entry followed by a TOTAL_MENU entry. Every value is written out, so
 * reordering members keeps their numbers, while renumbering one changes which member a given
 * integer casts to.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;


public enum MenuTypeMobile
{
    /// <summary>
    /// NONE is 0, so it is also default(MenuTypeMobile) and what an unassigned field of this type
    /// holds. Unlike every other member its GroupName is RELEASE rather than a menu group, so
    /// grouping members by GroupName places it alone.
    /// </summary>
    [Display(Name = "NONE", GroupName = "RELEASE", Prompt = "", Description = "공용화면/메뉴 없음")]
    NONE = 0,

    // ── 공용화면 ──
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
    /// Korean identifiers such as this are valid C# names, and Enum.ToString and Enum.Parse use
    /// them exactly as written, so renaming one changes the text those calls produce and accept.
    /// </summary>
    [Display(Name = "수용가 검색결과 화면", GroupName = "공용화면", Prompt = "", Description = "공용화면/수용가검색결과 화면")]
    수용가검색결과 = 15,
    [Display(Name = "원격단말기 검색결과 화면", GroupName = "공용화면", Prompt = "", Description = "공용화면/원격단말기검색결과 화면")]
    원격단말기검색결과 = 16,
    [Display(Name = "결선/리셋방법예시 화면", GroupName = "공용화면", Prompt = "", Description = "결선/리셋방법예시 화면")]
    결선_리셋_방법예시 = 17,

    // ── 공용기능 ──
    [Display(Name = "모든 윈도우 종료", GroupName = "공용기능", Prompt = "", Description = "공용화면/모든 윈도우 종료")]
    CLOSE_ALL_WINDOWS = 18,
    [Display(Name = "지정 윈도우 종료", GroupName = "공용기능", Prompt = "", Description = "공용화면/지정 윈도우 종료")]
    CLOSE_WINDOW = 19,
    [Display(Name = "메뉴 화면 종료", GroupName = "공용기능", Prompt = "", Description = "공용화면/메뉴 화면 종료")]
    MENU_CLOSE = 20,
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
    [Display(Name = "데이터 갱신 ", GroupName = "공용기능", Prompt = "", Description = "공용화면/데이터 갱신 ")]
    RELOAD_DATA = 26,

    /// <summary>
    /// From here to 34 the Description prefix is 공용기능그룹/, while 18–26 use 공용화면/ under the same
    /// GroupName, so the first slash segment of Description does not match GroupName across this
    /// band.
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

    // ── 원격사업 ──
    [Display(Name = "원격사업", GroupName = "원격사업", Prompt = "GROUP_MENU/ALL/ALL", Description = "원격사업그룹")]
    원격사업 = 35,
    /// <summary>
    /// Each TOTAL_MENU member sits one value above its GROUP_MENU header (35/36, 37/38, 39/40,
    /// 41/42, 43/44, 45/46), so the header is the odd value and its total entry the next even one.
    /// Prompt holds three slash-separated segments, here TOTAL_MENU, ALL and ALL, while every
    /// member below 35 leaves Prompt empty.
    /// </summary>
    [Display(Name = "원격사업 전체", GroupName = "원격사업", Prompt = "TOTAL_MENU/ALL/ALL", Description = "원격사업그룹/원격사업전체")]
    원격사업전체 = 36,

    // ── 원격관리 ──
    [Display(Name = "원격관리", GroupName = "원격관리", Prompt = "GROUP_MENU/ALL/ALL", Description = "원격관리그룹")]
    원격관리 = 37,
    [Display(Name = "원격관리 전체", GroupName = "원격관리", Prompt = "TOTAL_MENU/ALL/ALL", Description = "원격관리그룹/원격관리전체")]
    원격관리전체 = 38,

    // ── 계량기관리 ──
    [Display(Name = "계량기관리", GroupName = "계량기관리", Prompt = "GROUP_MENU/ALL/ALL", Description = "계량기관리그룹")]
    계량기관리 = 39,
    [Display(Name = "계량기관리 전체", GroupName = "계량기관리", Prompt = "TOTAL_MENU/ALL/ALL", Description = "계량기관리그룹/계량기관리전체")]
    계량기관리전체 = 40,

    // ── 검침관리 ──
    [Display(Name = "검침관리", GroupName = "검침관리", Prompt = "GROUP_MENU/ALL/ALL", Description = "검침관리그룹")]
    검침관리 = 41,
    [Display(Name = "검침관리 전체", GroupName = "검침관리", Prompt = "TOTAL_MENU/ALL/ALL", Description = "검침관리그룹/검침관리전체")]
    검침관리전체 = 42,

    // ── 유지관리 ──
    [Display(Name = "유지관리", GroupName = "유지관리", Prompt = "GROUP_MENU/ALL/ALL", Description = "유지관리그룹")]
    유지관리 = 43,
    [Display(Name = "유지관리 전체", GroupName = "유지관리", Prompt = "TOTAL_MENU/ALL/ALL", Description = "유지관리그룹/유지관리 전체")]
    유지관리전체 = 44,

    // ── 관망도보기 ──
    [Display(Name = "관망도보기", GroupName = "관망도보기", Prompt = "GROUP_MENU/ALL/ALL", Description = "관망도보기그룹")]
    관망도보기 = 45,
    [Display(Name = "관망도보기 전체", GroupName = "관망도보기", Prompt = "TOTAL_MENU/ALL/ALL", Description = "관망도보기그룹/유지관리 전체")]
    관망도보기전체 = 46,
}
