using LanvoRix;
using FensaTia;
using System.Windows.Media.Imaging;

namespace AlraVio
{
    /// <summary>
    /// One entry per device type, such as a row in a type filter list, with its check state and
    /// marker image.
    /// </summary>
    public class DeviceTypeInfo : ViewModelBase
    {
        /// <summary>
        /// 체크 여부
        /// </summary>
        private bool _isChecked;
        /// <summary>
        /// 체크 여부
        /// </summary>
        public bool IsChecked
        {
            get { return _isChecked; }
            set { SetProperty(ref _isChecked, value); }
        }
        /// <summary>
        /// 계측기 분류 종류
        /// </summary>
        private CODE__DEVICE_TYPE _deviceType;
        /// <summary>
        /// 계측기 분류 종류
        /// </summary>
        public CODE__DEVICE_TYPE DeviceType
        {
            get { return _deviceType; }
            set { SetProperty(ref _deviceType, value); }
        }
        /// <summary>
        /// 계측기 분류 이미지
        /// </summary>
        private BitmapImage _markerImage;
        /// <summary>
        /// 계측기 분류 이미지
        /// </summary>
        public BitmapImage MarkerImage
        {
            get { return _markerImage; }
            set { SetProperty(ref _markerImage, value); }
        }
    }
}
