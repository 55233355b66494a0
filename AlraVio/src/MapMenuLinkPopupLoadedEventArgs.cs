/*
 * Event data for a menu of type MenuType. Each constructor sets Menu plus one of three payloads: a
 * layer name with a list of keys, a device ID, or a DeviceInfo object. Properties that the chosen
 * constructor does not set keep their defaults, which are null or zero.
 */
using LanvoRix;
using System;
using System.Collections.Generic;

namespace AlraVio
{
    public class MapMenuLinkPopupLoadedEventArgs : EventArgs
    {
        public MapMenuLinkPopupLoadedEventArgs(MenuType menu, string layerName, List<string> keys)
        {
            this.Menu = menu;
            this.SuyMainKeys = keys;
            this.LayerName = layerName;
        }
        public MapMenuLinkPopupLoadedEventArgs(MenuType menu, int deviceID)
        {
            this.Menu = menu;
            this.DeviceID = deviceID;
        }
        public MapMenuLinkPopupLoadedEventArgs(MenuType menu, DeviceInfo device)
        {
            this.Menu = menu;
            this.Device = device;
        }
        public MenuType Menu { get; set; }
        public string LayerName { get; set; }
        public List<string> SuyMainKeys { get; set; }
        public int DeviceID { get; set; }
        public DeviceInfo Device { get; set; }
    }
}
