/*
 * A view model that holds one address record: title, category, zip code, lot and road addresses,
 * x/y coordinates, two flags and a set of level strings. Every setter stores into its own backing
 * field through the base class's SetProperty, and nothing is derived or validated here, so the
 * values are exactly what the filling code assigned. The level fields start as empty strings and
 * IsPlace starts as true, while the other strings start as null and the numbers and IsPointError
 * start at their defaults.
 */
using FensaTia;
using DorleZo;

namespace AlraVio
{
    public class vWorldAddressInfo : DialogViewModel
    {
        private string _title;
        private string _category;
        private string _zipCode;
        private string _categoryFilter;
        private string _address;
        private string _roadaddress;
        private bool _isPointError;
        private double _xCoord;
        private double _yCoord;
        private bool _IsPlace = true;
        private string _level0 = string.Empty;
        private string _level1 = string.Empty;
        private string _level2 = string.Empty;
        private string _level4A = string.Empty;
        private string _level4AC = string.Empty;
        private string _level4L = string.Empty;
        private string _level4LC = string.Empty;

        /// <summary>
        /// Null is passed straight to the DialogViewModel base constructor.
        /// </summary>
        public vWorldAddressInfo() : base(null)
        {
        }

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public string Category
        {
            get => _category;
            set => SetProperty(ref _category, value);
        }

        public string ZipCode
        {
            get => _zipCode;
            set => SetProperty(ref _zipCode, value);
        }

        public string CategoryFilter
        {
            get => _categoryFilter;
            set => SetProperty(ref _categoryFilter, value);
        }

        public string Address
        {
            get => _address;
            set => SetProperty(ref _address, value);
        }

        public string RoadAddress
        {
            get => _roadaddress;
            set => SetProperty(ref _roadaddress, value);
        }

        public bool IsPointError
        {
            get => _isPointError;
            set => SetProperty(ref _isPointError, value);
        }

        /// <summary>
        /// The coordinates are stored as given, with no conversion or range check, and xCoord and
        /// yCoord are independent of each other.
        /// </summary>
        public double xCoord
        {
            get => _xCoord;
            set => SetProperty(ref _xCoord, value);
        }

        public double yCoord
        {
            get => _yCoord;
            set => SetProperty(ref _yCoord, value);
        }

        public bool IsPlace
        {
            get { return _IsPlace; }
            set { SetProperty(ref _IsPlace, value); }
        }

        public string level0
        {
            get { return _level0; }
            set { SetProperty(ref _level0, value); }
        }

        public string level1
        {
            get { return _level1; }
            set { SetProperty(ref _level1, value); }
        }

        public string level2
        {
            get { return _level2; }
            set { SetProperty(ref _level2, value); }
        }

        public string level4A
        {
            get { return _level4A; }
            set { SetProperty(ref _level4A, value); }
        }

        public string level4AC
        {
            get { return _level4AC; }
            set { SetProperty(ref _level4AC, value); }
        }

        public string level4L
        {
            get { return _level4L; }
            set { SetProperty(ref _level4L, value); }
        }

        public string level4LC
        {
            get { return _level4LC; }
            set { SetProperty(ref _level4LC, value); }
        }
    }
}
