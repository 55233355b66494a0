/*
 * HasMultiItems guards single-item actions. When the collection holds more than one item, it shows
 * a localized toast on the given overlay and returns true; for zero or one item it returns false.
 */
using System.Collections;

using LanvoRix;
using FensaTia.Localization;

namespace DorleZo
{

    public static class IEnumerableOnOverlayExtension
    {
        public static bool HasMultiItems(this IOverlay overlay, IEnumerable collection)
        {
            if (collection.Count() > 1)
            {
                overlay.ToastAsync(Res.common_SelectSingleItemOnly, NotiLevel.NORMAL);
                return true;
            }
            return false;
        }
    }
}
