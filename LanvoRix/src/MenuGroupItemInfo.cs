using System.ComponentModel.DataAnnotations;

namespace LanvoRix
{
    /// <summary>
    /// 메뉴그룹 정보
    /// </summary>
    public class MenuGroupItemInfo
    {
        /// <summary>
        /// Menu group record; the audit fields carry both sequence IDs and the resolved user
        /// objects.
        /// </summary>
        public MenuGroupItemInfo()
        {
            
        }

        /// <summary>
        /// [메뉴그룹] 메뉴그룹 일련번호, 메인키
        /// </summary>
        public int MenuGroupId { get; set; }

        /// <summary>
        /// [메뉴그룹] 메뉴그룹 명칭, ex. 감시, 수검침, 내 정보
        /// </summary>
        public string? MenuGroupName { get; set; }


        /// <summary>
        /// [메뉴그룹] 메뉴그룹 설명
        /// </summary>
        public string? MenuGroupDesc { get; set; }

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
        public int SaveUserSequenceID
        {
            get; set;
        }
        /// <summary>
        /// Filled user object for SaveUserSequenceID; it may be null even when the ID is set.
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
        /// Filled user object for ModifyUserSequenceID; same rule as SaveUserInfo.
        /// </summary>
        public UserItemInfo? ModifyUserInfo { get; set; }

        /// <summary>
        /// Only the group fields are printed; audit data is left out.
        /// </summary>
        public override string ToString()
        {
            return $"MenuGroupId: {MenuGroupId} / MenuGroupName: {MenuGroupName} / MenuGroupDesc: {MenuGroupDesc}";
        }
    }
}
