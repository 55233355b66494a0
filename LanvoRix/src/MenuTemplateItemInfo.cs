using System.ComponentModel.DataAnnotations;

namespace LanvoRix
{
    /// <summary>
    /// 메뉴템플릿 정보
    /// </summary>
    public class MenuTemplateItemInfo
    {
        /// <summary>
        /// Template record linking a menu to a node type, with its own audit fields.
        /// </summary>
        public MenuTemplateItemInfo()
        {
        }

        /// <summary>
        /// [메뉴템플릿] 템플릿 일련번호, 메인키
        /// </summary>
        public int TemplateId { get; set; }

        /// <summary>
        /// [메뉴템플릿] 메뉴 일련번호
        /// </summary>
        public int MenuId { get; set; }

        /// <summary>
        /// [메뉴템플릿] 메뉴 명칭
        /// </summary>
        public string? MenuName { get; set; }

        /// <summary>
        /// [메뉴템플릿] 메뉴그룹 명칭,
        /// </summary>
        public string? MenuGroupName { get; set; }

        /// <summary>
        /// [메뉴템플릿] 노드종별
        /// </summary>
        public NodeType NodeType { get; set; }

        /// <summary>
        /// [메뉴템플릿] 메뉴 종별
        /// </summary>
        public Enum? MenuType { get; set; }

        /// <summary>
        /// [메뉴템플릿] 템플릿 설명
        /// </summary>
        public string? TemplateDesc { get; set; }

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
        /// Resolved user objects for the audit IDs above; they may be null.
        /// </summary>
        public UserItemInfo? SaveUserInfo { get; set; }

        public UserItemInfo? ModifyUserInfo { get; set; }

        public override string ToString()
        {
            return $"TemplateId: {TemplateId} / MenuType: {MenuType} / MenuId: {MenuId} / MenuName: {MenuName} / MenuGroupName: {MenuGroupName}";
        }
    }
}
