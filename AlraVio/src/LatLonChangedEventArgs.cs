/*
 * Event data that carries a latitude and a longitude, and optionally two address strings. The
 * two-argument constructor leaves Address and NewAddress null, which is why both are declared
 * nullable.
 */
using System;

namespace AlraVio
{
    public class LatLonChangedEventArgs : EventArgs
    {
        public LatLonChangedEventArgs(double lat, double lon)
        {
            this.Latitude = lat;
            this.Longitude = lon;
        }
        public LatLonChangedEventArgs(double lat, double lon, string address, string newaddress)
        {
            this.Latitude = lat;
            this.Longitude = lon;
            this.Address = address;
            this.NewAddress = newaddress;
        }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string? Address { get; set; }
        public string? NewAddress { get; set; }
    }
}
