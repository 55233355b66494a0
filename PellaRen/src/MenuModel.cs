/*
 * Maps menu tables: groups, menus, menus excluded with a reason, templates per node type,
 * template-to-menu links and per-user favorites. The tables link by integer ids: MENU_GROUP_ID
 * from menu to group, TEMPLATE_ID and MENU_ID in the template map, and USR_SEQ_ID and MENU_ID in
 * favorites.
 */
using LanvoRix;
using System.ComponentModel.DataAnnotations;

namespace PellaRen
{
    [Table("WTIMENU_GROUP_INFO_TB")]
    public class MenuGroupInfo : BaseDml
    {
        [Column("MENU_GROUP_ID")]
        public int MenuGroupId { get; set; }

        [Column("MENU_GROUP_KEY")]
        public string MenuGroupKey { get; set; }

        [Column("MENU_GROUP_NM")]
        public string MenuGroupName { get; set; }

        [Column("MENU_GROUP_DESC")]
        public string MenuGroupDesc { get; set; }
    }

    // 메뉴 정보
    [Table("WTIMENU_INFO_TB")]
    public class MenuInfo : BaseDml
    {
        [Column("MENU_ID")]
        public int MenuId { get; set; }

        [Column("MENU_KEY")]
        public string MenuKey { get; set; }

        [Column("MENU_NM")]
        public string MenuName { get; set; }

        [Column("MENU_DESC")]
        public string MenuDesc { get; set; }

        /// <summary>
        /// Same column name as MenuGroupInfo.MenuGroupId, which links a menu to its group.
        /// </summary>
        [Column("MENU_GROUP_ID")]
        public int MenuGroupId { get; set; }

        [Column("USE_YN")]
        public bool IsUse { get; set; }
    }

    /// <summary>
    /// Holds only a menu id and a reason text for each excluded menu.
    /// </summary>
    [Table("WTIMENU_INFO_EXCEPT_TB")]
    public class MenuInfoExcept : BaseDml
    {
        [Column("MENU_ID")]
        public int MenuId { get; set; }

        [Column("REASON")]
        public string Reason { get; set; }
    }

    [Table("WTIMENU_TEMPLATE_INFO_TB")]
    public class MenuTemplateInfo : BaseDml
    {
        [Column("TEMPLATE_ID")]
        public int TemplateId { get; set; }

        [Column("TEMPLATE_KEY")]
        public string TemplateKey { get; set; }

        [Column("TEMPLATE_NM")]
        public string TemplateName { get; set; }

        [Column("TEMPLATE_DESC")]
        public string TemplateDesc { get; set; }

        /// <summary>
        /// Templates carry a node type, the same enum type that favorites use.
        /// </summary>
        [Column("NODE_TYPE")]
        public NodeType NodeType { get; set; }
    }

    [Table("WTIMENU_TEMPLATE_MAP_TB")]
    public class MenuTemplateMap : BaseDml
    {
        [Column("TEMPLATE_ID")]
        public int TemplateId { get; set; }

        [Column("MENU_ID")]
        public int MenuId { get; set; }

        // extention
        [Column("MENU_NM")]
        public string MenuName { get; set; }

        /// <summary>
        /// Despite the extension note, this and MenuName both carry Column attributes. MENU_NM and
        /// MENU_GROUP_NM are the column names that MenuInfo and MenuGroupInfo use, so a query
        /// filling this map must supply them.
        /// </summary>
        [Column("MENU_GROUP_NM")]
        public string MenuGroupName { get; set; }
    }

    [Table("WTIMENU_USR_FAVORITES_MAP_TB")]
    public class MenuUserFavoritesMap : BaseDml
    {
        [Column("USR_SEQ_ID")]
        public int UserSeqId { get; set; }

        [Column("MENU_ID")]
        public int MenuId { get; set; }

        [Column("NODE_TYPE")]
        public NodeType NodeType { get; set; }
    }
}
