/*
 * Provides a non-generic menu item over the shared base fields and a generic subclass that tags
 * each item with an enum-typed MenuType.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix
{
    /// <summary>
    /// 메뉴 정보
    /// </summary>
    public class MenuItemInfo : MenuItemBaseInfo
    {
        public MenuItemInfo()
        {
        }
    }

    public class MenuItemInfo<T> : MenuItemInfo where T : Enum
    {
        public MenuItemInfo()
        {
            
        }

        /// <summary>
        /// Sets only MenuType. All base fields keep their defaults until assigned.
        /// </summary>
        public MenuItemInfo(T menuType)
        {
            MenuType = menuType;
        }

        public T MenuType { get; set; }


        /// <summary>
        /// Same fields as the base ToString, with MenuType prepended.
        /// </summary>
        public override string ToString()
        {
            return $"MenuType: {MenuType} / MenuId: {MenuId} / MenuName: {MenuName} / MenuCategory: {MenuCategory} / MenuStyle: {MenuStyle}";
        }
    }
}
