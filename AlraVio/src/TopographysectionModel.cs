/*
 * Holds distance, altitude and position values as notifying properties, along with nullable start,
 * end, max, min and difference altitudes that stay null until something sets them. The constructor
 * taking a polyline, a count, a pushpin and a close action passes only the parent to the base and
 * sets WhoAmI. The other constructors build plain value holders from a distance with an altitude,
 * or from a distance with latitude and longitude, optionally adding a total distance.
 */
using FensaTia;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using DevExpress.Xpf.Map;
using System;
using System.Windows.Input;

namespace AlraVio
{
    public class TopographysectionModel: DialogViewModel
    {
        private double  _distance; 
        public double Distance { get { return _distance; } set { SetProperty(ref _distance, value); } }

        private double _totalDistance;
        public double TotalDistance { get { return _totalDistance; } set { SetProperty(ref _totalDistance, value); } }

        private double  _altitude;
        public double Altitude { get { return _altitude; } set { SetProperty(ref _altitude, value); } }

        private double _lat;
        /// <summary>
        /// lat and lon have lower-case property names, so bindings must use those exact names.
        /// </summary>
        public double lat { get { return _lat; } set { SetProperty(ref _lat, value); } }

        private double _lon;
        public double lon { get { return _lon; } set { SetProperty(ref _lon, value); } }

        private string _PopupTitle;
        public string PopupTitle { get { return _PopupTitle; } set { SetProperty(ref _PopupTitle, value); } }

        private int _mapPolyLineNumber;
        public int MapPolyLineNumber { get { return _mapPolyLineNumber; } set { SetProperty(ref _mapPolyLineNumber, value); } }

        /// <summary>
        /// Null means not set; with a plain double an unset altitude would read as 0.
        /// </summary>
        private double? _startAltitude;
        public double? StartAltitude { get { return _startAltitude; } set { SetProperty(ref _startAltitude, value); } }

        private double? _endAltitude;
        public double? EndAltitude { get { return _endAltitude; } set { SetProperty(ref _endAltitude, value); } }

        private double? _maxAltitude;
        public double? MaxAltitude { get { return _maxAltitude; } set { SetProperty(ref _maxAltitude, value); } }

        private double? _minAltitude;
        public double? MinAltitude { get { return _minAltitude; } set { SetProperty(ref _minAltitude, value); } }

        private double? _startEndAltitudeDifference;
        public double? StartEndAltitudeDifference { get { return _startEndAltitudeDifference; } set { SetProperty(ref _startEndAltitudeDifference, value); } }

        /// <summary>
        /// Neither difference is computed in this class; both are assigned from outside like the
        /// other values.
        /// </summary>
        private double? _mInMaxAltitudeDifference;
        public double? MinMaxAltitudeDifference { get { return _mInMaxAltitudeDifference; } set { SetProperty(ref _mInMaxAltitudeDifference, value); } }


        /// <summary>
        /// None of polyline, cnt, pin or closeAction is stored by this constructor.
        /// </summary>
        public TopographysectionModel(MapPolyline polyline, int cnt, MapPushpin pin,ViewModelBase? parent = null, Action? closeAction = null)
            :base(parent)
        {
            WhoAmI = "단면도 VM";
        }

        /// <summary>
        /// These value constructors call base() with no parent and leave WhoAmI unset.
        /// </summary>
        public TopographysectionModel(double distance, double altitude)
            :base()
        {
            Distance = distance;
            Altitude = altitude;
        }

        public TopographysectionModel(double distance, double Lat, double Lon)
            : base()
        {
            Distance = distance;
            lat = Lat;
            lon = Lon;
        }

        /// <summary>
        /// TotalDistance is the only value set here beyond the three-argument form.
        /// </summary>
        public TopographysectionModel(double totaldistance,double distance, double Lat, double Lon)
    : base()
        {
            TotalDistance = totaldistance;
            Distance = distance;
            lat = Lat;
            lon = Lon;
        }

        private RelayCommand<object> _closedCommand;
        /// <summary>
        /// The command is created on first access and then reused; CanClosed always allows it, and
        /// OnClosed does nothing, so executing it has no effect in this class.
        /// </summary>
        public ICommand ClosedCommand => _closedCommand ?? (_closedCommand = new RelayCommand<object>(OnClosed, CanClosed));
        bool CanClosed(object obj)
        {
            return true;
        }

        void OnClosed(object obj)
        { }
    }
}
