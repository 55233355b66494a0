namespace FensaTia
{
    /// <summary>
    /// One USB hub as WMI's Win32_USBHub reports it.
    /// </summary>
    public class USBDevInfo
    {
        public USBDevInfo(string deviceID, string name, string pnpDeviceID, string description)
        {
            DeviceID = deviceID;
            Name = name;
            PNPDeviceID = pnpDeviceID;
            Description = description;
        }

        public string DeviceID { get; }
        public string Name { get; }
        public string PNPDeviceID { get; }
        public string Description { get; }
    }
}
