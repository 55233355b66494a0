/*
 * Holds one Suyongga record as bindable properties: number, name, new, old and detail address
 * parts, and latitude and longitude. Each setter goes through SetProperty. DisplaySuyonggaInfo
 * joins the fields into one slash-separated line, and the result depends on whether a new address
 * is present.
 */
using LanvoRix;
using FensaTia;
using DorleZo;
using DevExpress.Xpf.Map;

namespace AlraVio
{
    public class MapSuyonggaInfo : DialogViewModel
    {
        private string _suyNo;
        private string _suyName;
        private string _suyNewAddres;
        private string _suyOldAddres;
        private string _suyDetailAddres;
        private double _lat;
        private double _lon;

        public MapSuyonggaInfo() : base(null)
        {
        }

        public string SuyNo
        {
            get { return _suyNo; }
            set { SetProperty(ref _suyNo, value); }
        }

        public string SuyName
        {
            get { return _suyName; }
            set { SetProperty(ref _suyName, value); }
        }

        public string SuyNewAddres
        {
            get { return _suyNewAddres; }
            set { SetProperty(ref _suyNewAddres, value); }
        }

        public string SuyOldAddres
        {
            get { return _suyOldAddres; }
            set { SetProperty(ref _suyOldAddres, value); }
        }

        public string SuyDetailAddres
        {
            get { return _suyDetailAddres; }
            set { SetProperty(ref _suyDetailAddres, value); }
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

        //출력 =>번호 / 수용가명 / 신주소
        public string DisplaySuyonggaInfo
        {
            // The line is rebuilt on every read and is not stored.
            get
            {
                string address = string.Empty;

                // When a new address exists, the old one goes in parentheses. For example, SuyNo
                // "12", SuyName "A", new "X", detail "D" and old "Y" give "12/A/X D (Y)".
                if (!SuyNewAddres.IsNullOrEmpty())
                {
                    address = $"{SuyNewAddres} {SuyDetailAddres} ({SuyOldAddres})";
                }
                else
                {
                    // Without a new address, the old and detail parts are joined by one space,
                    // giving "12/A/Y D" for the same values.
                    address = SuyOldAddres + " " + SuyDetailAddres;
                }
                string result = $"{SuyNo}/{SuyName}/{address}";
                return result;
            }
        }
    }
}
