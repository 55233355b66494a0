/*
 * Radius search around PosX and PosY, capped by MaxSearchCount and filtered by device type
 * numbers; the list starts empty, not null.
 */
using System.Collections.Generic;

namespace PellaRen
{
    public class MobileGisDeviceMeterDetailRequestDTO
    {
        public double PosX { get; set; }

        public double PosY { get; set; }

        public double Radius { get; set; }

        public int MaxSearchCount { get; set; }

        public List<int> DeviceTypeList { get; set; } = new List<int>();
    }
}
