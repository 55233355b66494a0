/*
 * Lists the kinds of keyword a search can be run on. Each member carries a Display attribute in
 * the RELEASE group whose Name and Description both repeat the member's own label. The values run
 * from 0 to 19 with no gaps. No Display attribute sets an Order.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

/// <summary>
///  검색 키워드 종류
/// </summary> 
public enum KeywordType
{
    /// <summary>
    /// NONE shows "-----" as its label, so a keyword list can have a blank first entry that picks
    /// no search field.
    /// </summary>
    [Display(GroupName = "RELEASE", Name = "-----", Description = "-----", Prompt = "")]
    NONE = 0,

    /// <summary>
    ///  수용가번호
    /// </summary> 
    [Display(GroupName = "RELEASE", Name = "수용가번호", Description = "수용가번호", Prompt = "")] 수용가번호 = 1,
    /// <summary>
    /// The numbers, customer and management keywords each come in three members: plain, temporary
    /// and real. They take consecutive values from 1 through 9.
    /// </summary>
    [Display(GroupName = "RELEASE", Name = "임시수용가번호", Description = "임시수용가번호", Prompt = "")] 임시수용가번호 = 2,
    [Display(GroupName = "RELEASE", Name = "실수용가번호", Description = "실수용가번호", Prompt = "")] 실수용가번호 = 3,
    [Display(GroupName = "RELEASE", Name = "고객번호", Description = "고객번호", Prompt = "")] 고객번호 = 4,
    [Display(GroupName = "RELEASE", Name = "임시고객번호", Description = "임시고객번호", Prompt = "")] 임시고객번호 = 5,
    [Display(GroupName = "RELEASE", Name = "실고객번호", Description = "실고객번호", Prompt = "")] 실고객번호 = 6,
    [Display(GroupName = "RELEASE", Name = "관리번호", Description = "관리번호", Prompt = "")] 관리번호 = 7,
    [Display(GroupName = "RELEASE", Name = "임시관리번호", Description = "임시관리번호", Prompt = "")] 임시관리번호 = 8,
    [Display(GroupName = "RELEASE", Name = "실관리번호", Description = "실관리번호", Prompt = "")] 실관리번호 = 9,
    [Display(GroupName = "RELEASE", Name = "수용가명", Description = "수용가명", Prompt = "")] 수용가명 = 10,
    [Display(GroupName = "RELEASE", Name = "고유번호", Description = "고유번호", Prompt = "")] 고유번호 = 11,
    [Display(GroupName = "RELEASE", Name = "일련번호", Description = "일련번호", Prompt = "")] 일련번호 = 12,
    [Display(GroupName = "RELEASE", Name = "주소", Description = "주소", Prompt = "")] 주소 = 13,
    [Display(GroupName = "RELEASE", Name = "검침원", Description = "검침원", Prompt = "")] 검침원 = 14,
    [Display(GroupName = "RELEASE", Name = "종류", Description = "종류", Prompt = "")] 종류 = 15,
    [Display(GroupName = "RELEASE", Name = "제조사", Description = "제조사", Prompt = "")] 제조사 = 16,
    [Display(GroupName = "RELEASE", Name = "메모", Description = "메모", Prompt = "")] 메모 = 17,
    /// <summary>
    /// 도로명주소 is declared before 전화번호 but has the higher value. Enum.GetValues sorts by value, so a
    /// list built from it shows 전화번호 (18) before 도로명주소 (19). Code that follows declaration order
    /// shows them the other way round.
    /// </summary>
    [Display(GroupName = "RELEASE", Name = "도로명주소", Description = "도로명주소", Prompt = "")]
    도로명주소 = 19,
    [Display(GroupName = "RELEASE", Name = "전화번호", Description = "전화번호", Prompt = "")]
    전화번호 = 18,
} // end of enum KeywordType
