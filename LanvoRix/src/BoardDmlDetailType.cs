/*
 * Detail actions on board and inquiry posts. Adds and edits for requests and for processing are
 * 0–3, deletions are 4–5, and request approval and approval refusal are 6–7. BoardDmlType holds
 * the coarser request/processing split.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;


/// <summary>
/// 게시판/문의 상세구분
/// </summary>
public enum BoardDmlDetailType
{
    [Display(Name = "요청 추가", GroupName = "RELEASE", Prompt = "", Description = "요청 추가")] 요청_추가 = 0,
    [Display(Name = "요청 수정", GroupName = "RELEASE", Prompt = "", Description = "요청 수정")] 요청_수정 = 1,
    [Display(Name = "처리 추가", GroupName = "RELEASE", Prompt = "", Description = "처리 추가")] 처리_추가 = 2,
    [Display(Name = "처리 수정", GroupName = "RELEASE", Prompt = "", Description = "처리 수정")] 처리_수정 = 3,
    /// <summary>
    /// Deletions are numbered after all adds and edits rather than beside them.
    /// </summary>
    [Display(Name = "요청 삭제", GroupName = "RELEASE", Prompt = "", Description = "요청 삭제")] 요청_삭제 = 4,
    [Display(Name = "처리 삭제", GroupName = "RELEASE", Prompt = "", Description = "처리 삭제")] 처리_삭제 = 5,
    [Display(Name = "요청 승인", GroupName = "RELEASE", Prompt = "", Description = "요청 승인")] 요청_승인 = 6,
    [Display(Name = "승인 거절", GroupName = "RELEASE", Prompt = "", Description = "승인 거절")] 승인_거절 = 7
}
