/*
 * Actions available on a map point, each with a Korean display name and description in group
 * RELEASE; members take implicit values 0, 1, 2 in declaration order, so reordering changes those
 * values.
 */
using System.ComponentModel.DataAnnotations;

namespace BelraRia
{
    public enum MapPointActionType
    {
        /// <summary>
        /// Db의 입력 코드 값입니다.
        /// </summary>

        [Display(Name = "로드뷰", GroupName = "RELEASE", Prompt = "", Description = "로드뷰")]
        RoadView,

        [Display(Name = "주소보기", GroupName = "RELEASE", Prompt = "", Description = "주소보기")]
        ShowAddress,

        [Display(Name = "표고확인", GroupName = "RELEASE", Prompt = "", Description = "표고확인")]
        CheckElevation,




    }
}
