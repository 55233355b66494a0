using System.ComponentModel.DataAnnotations;

namespace LanvoRix
{
    /// <summary>
    /// BaseMenu 프로퍼티 정보
    /// </summary>
    public class MenuItemBaseInfo
    {
        /// <summary>
        /// Common menu fields shared by MenuItemInfo and its generic form.
        /// </summary>
        public MenuItemBaseInfo()
        {
            
        }

        /// <summary>
        /// [메뉴] 메뉴 일련번호
        /// </summary>
        public int MenuId { get; set; }

        /// <summary>
        /// [메뉴] 메뉴 명칭 ex. 검침기 설치
        /// </summary>
        public string? MenuName { get; set; }

        /// <summary>
        /// [메뉴] 메뉴 카테고리 ex. 검침기
        /// </summary>
        public string? MenuCategory { get; set; }


        /// <summary>
        /// [메뉴] 메뉴 설명
        /// </summary>
        public string? MenuDesc { get; set; }

        /// <summary>
        /// [메뉴] ex. 메뉴그룹(감시/수검침 그룹)
        /// </summary>
        public int MenuGroupId { get; set; }

        /// <summary>
        /// [메뉴] 메뉴 화면 스타일
        /// </summary>
        public MenuStyle MenuStyle { get; set; }

        /// <summary>
        /// [메뉴] 사용여부
        /// </summary>
        public bool IsUse { get; set; }


        /// <summary>
        /// 메뉴 화면을 올릴 때 전달하는 데이터,
        /// 혹은, MenuItemInfo상에 로직(이벤트 로직) 구현시 커맨드 파라미터 사용용도
        /// </summary>
        public object? LoadParam { get; set; }
        /// <summary>
        /// Free slot for the caller, next to LoadParam; nothing in this class reads it.
        /// </summary>
        public object? UserData { get; set; }

        // NODE

        /// <summary>
        /// [정보] 저장시간
        /// </summary>
        public DateTime SaveTime { get; set; }
        /// <summary>
        /// [정보] 저장사용자
        /// </summary>
        public string? SaveUserID { get; set; }

        /// <summary>
        /// [정보] 저장사용자 일련번호
        /// </summary>
        public int SaveUserSequenceID { get; set; }

        /// <summary>
        /// Resolved user for SaveUserSequenceID; it may be null.
        /// </summary>
        public UserItemInfo? SaveUserInfo { get; set; }

        /// <summary>
        /// [정보] 변경시간
        /// </summary>
        public DateTime ModifyTime { get; set; }

        /// <summary>
        /// [정보] 변경사용자
        /// </summary>
        public string? ModifyUserID { get; set; }

        /// <summary>
        /// [정보] 변경사용자 일련번호
        /// </summary>
        public int ModifyUserSequenceID { get; set; }

        /// <summary>
        /// Resolved user for ModifyUserSequenceID; it may be null.
        /// </summary>
        public UserItemInfo? ModifyUserInfo { get; set; }

        public override string ToString()
        {
            return $"MenuId: {MenuId} / MenuName: {MenuName} / MenuCategory: {MenuCategory} / MenuStyle: {MenuStyle}";
        }
    }
}
