/*
 * Holds one point of a terrain section: distance, altitude, total distance and latitude/longitude.
 * Each property is bindable through SetProperty.
 */
using System.Windows;
using FensaTia;
using DorleZo;

namespace AlraVio
{
    public class TopographysectionInfo : DialogViewModel
    {
        private double _distance;
        private double _altitude;
        private double _totalDistance;
        private double _lat;
        private double _lon;
        public double Distance
        {
            get { return _distance; }
            set { SetProperty(ref _distance, value); }
        }

        public double Altitude
        {
            get { return _altitude; }
            set { SetProperty(ref _altitude, value); }
        }

        public double TotalDistance
        {
            get { return _totalDistance; }
            set { SetProperty(ref _totalDistance, value); }
        }
        public double Lat
        {
            get { return _lat; }
            set { SetProperty(ref _lat, value); }
        }

        public double Lon
        {
            get { return _lon; }
            set { SetProperty(ref _lon, value); }
        }

        /// <summary>
        /// Each constructor sets only the values it takes, and the other values stay 0. Calls
        /// differ only by argument count, so callers must keep each overload's order.
        /// </summary>
        public TopographysectionInfo() : base(null) { }
        public TopographysectionInfo(double distance, double altitude) : base(null)
        {
            Distance = distance;
            Altitude = altitude;
        }
        /// <summary>
        /// With three numbers, the order is distance, latitude, longitude, and altitude stays 0.
        /// </summary>
        public TopographysectionInfo(double distance, double lat, double lon) : base(null)
        {
            Distance = distance;
            Lat = lat;
            Lon = lon;
        }
        /// <summary>
        /// With four numbers, total distance comes first and distance second, so swapping them
        /// silently mislabels the point.
        /// </summary>
        public TopographysectionInfo(double totaldistance, double distance, double lat, double lon) : base(null)
        {
            TotalDistance = totaldistance;
            Distance = distance;
            Lat = lat;
            Lon = lon;
        }
    }
}
