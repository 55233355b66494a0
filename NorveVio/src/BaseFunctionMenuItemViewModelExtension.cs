/*
 * Converts a menu item view model into a MenuItemInfo carrying its ID, numeric ID, name and
 * description, always marked as in use, for storing in configuration.
 */
using LanvoRix;
using FensaTia;

namespace NorveVio
{
    public static class BaseFunctionMenuItemViewModelExtension
    {
        public static MenuItemInfo<MenuType> ToMenuItemInfo(this BaseFunctionMenuItemViewModel<MenuType> self)
        {
            MenuItemInfo<MenuType> result = new(self.MenuID)
            {
                MenuId = (int)self.MenuID,
                MenuName = self.Name,
                MenuDesc = self.Description,
                IsUse = true,
            };

            return result;
        }
    }
}
