/*
 * Asset life-cycle states valued 0–7, plus 전체 (all) at 999. Each Display attribute also sets
 * Order, a sequence separate from the value. 전체 has Order 0, so it comes first when sorted by
 * Order, and 예비기기 (value 0) has Order 1. From 보류기기 on, Order is the value plus 2, so 보류기기 (2) gets
 * 4 and no member holds Order 3.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;


public enum AssetStatus
{
    [Display(Name = "예비기기", GroupName = "RELEASE", Prompt = "", Description = "예비기기", Order = 1)] 예비기기 = 0,
    [Display(Name = "예비기기(회수)", GroupName = "RELEASE", Prompt = "", Description = "회수완료", Order = 2)] 예비기기_회수완료 = 1,
    [Display(Name = "보류기기", GroupName = "RELEASE", Prompt = "", Description = "보류기기", Order = 4)] 보류기기 = 2,
    [Display(Name = "운영기기", GroupName = "RELEASE", Prompt = "", Description = "운영기기", Order = 5)] 운영기기 = 3,
    [Display(Name = "폐기기기(불용)", GroupName = "RELEASE", Prompt = "", Description = "폐기처리(불용) / 재사용 불가", Order = 6)] 폐기기기_불용 = 4,
    [Display(Name = "폐기기기(분실)", GroupName = "RELEASE", Prompt = "", Description = "폐기처리(분실) / 회수 불가", Order = 7)] 폐기기기_분실 = 5,
    [Display(Name = "해지기기", GroupName = "RELEASE", Prompt = "", Description = "해지기기", Order = 8)] 해지기기 = 6,
    [Display(Name = "취소기기", GroupName = "RELEASE", Prompt = "", Description = "취소기기", Order = 9)] 취소기기 = 7,
    [Display(Name = "전체", GroupName = "RELEASE", Prompt = "", Description = "전체", Order = 0)] 전체 = 999
}
