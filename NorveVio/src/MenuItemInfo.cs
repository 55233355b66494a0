/*
 * Models menu entries on top of MenuItemInfo, with MenuId as the value tied to a MenuType.
 * AppMenuInfo writes MenuId from its type when a new type is assigned. MenuDetailItemInfo works
 * the other way and derives both its type and display name from MenuId. An extension method casts
 * a general MenuItemInfo to the detail form.
 */
using LanvoRix;

namespace NorveVio
{



    public class AppMenuInfo : MenuItemInfo
    {
        private MenuType _menuType;


        public AppMenuInfo()
        {
        }

        public MenuType MenuType
        {
            get => _menuType;
            set
            {
                // Reassigning the current type skips the write, so a MenuId changed directly in
                // the meantime is kept rather than reset.
                if (_menuType != value)
                {
                    _menuType = value;

                    MenuId = (int)_menuType;
                }
            }
        }

        public override string ToString() => $"MenuName: {MenuName} / MenuCategory: {MenuCategory}/ MenuId: {MenuId}";


    }


    public class MenuTypeInfo
    {
        private MenuType _menuType;

        public MenuTypeInfo()
        {
        }

        public MenuType MenuType
        {
            get => _menuType;
            set
            {
                if (_menuType != value)
                {
                    _menuType = value;                 
                }
            }
        }

        public override string ToString() => base.ToString();

    }

    public class MenuDetailItemInfo : MenuItemInfo
    {

        private MenuType _menuItemType;
        public MenuType MenuItemType
        {
            // Casts MenuId, so MenuId 3 yields whichever MenuType member has value 3.
            get => (MenuType)MenuId;
            set
            {
                _menuItemType = value;
            }
        }

        private string _menuItemName;
        public string MenuItemName
        {
            // The name comes from the display attribute of the type derived from MenuId.
            get => MenuItemType.GetDisplayAttributeInfo();
            set
            {
                _menuItemName = value;
            }
        }



        public MenuDetailItemInfo()
        {
        }

        public override string ToString() => base.ToString();

    }

    public static class MenuItemInfoExtension
    {
        /// <summary>
        /// The as cast returns null when self is null or is another MenuItemInfo subtype.
        /// </summary>
        public static MenuDetailItemInfo? ToMenuDetailItemInfo(this MenuItemInfo self) { return self as MenuDetailItemInfo; }
    }

}
