using LanvoRix;
using FensaTia;
using DevExpress.Xpf.Map;
using System.ComponentModel.DataAnnotations;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace AlraVio
{
    public class DeviceInfo : ViewModelBase
    {
        /// <summary>
        /// Bindable model for one metering device on the map. It holds identity, position as both
        /// double and decimal fields, nullable latest readings, and canvas and selection state for
        /// the pin marker.
        /// </summary>
        public DeviceInfo()
        {

        }

        #region 속성

        /// <summary>
        /// These command slots are set by the owner; they stay null until it assigns them.
        /// </summary>
        public ICommand MouseLeftButtonDownCommand { get; set; }
        public ICommand MouseMoveCommand { get; set; }
        public ICommand MouseLeftButtonUpCommand { get; set; }
        public ICommand MouseRightButtonUpCommand { get; set; }

        /// <summary>
        /// 계측기 ID
        /// </summary>
        private int _dlockId;
        /// <summary>
        /// 계측기 ID
        /// </summary>
        public int DeviceId
        {
            get { return _dlockId; }
            set { SetProperty(ref _dlockId, value); }
        }

        /// <summary>
        /// 블록 아이디
        /// </summary>
        private int _blockId;
        /// <summary>
        /// 블록 아이디
        /// </summary>
        public int BlockId
        {
            get { return _blockId; }
            set { SetProperty(ref _blockId, value); }
        }

        /// <summary>
        /// 계측기 분류 코드
        /// </summary>
        private CODE__DEVICE_TYPE _deviceType;
        /// <summary>
        /// 계측기 분류 코드
        /// </summary>
        public CODE__DEVICE_TYPE DeviceType
        {
            get { return _deviceType; }
            set { SetProperty(ref _deviceType, value); }
        }

        /// <summary>
        /// 계측기 일련번호
        /// </summary>
        private string _deviceSerialNo;
        /// <summary>
        /// 계측기 일련번호
        /// </summary>
        public string DeviceSerialNo
        {
            get { return _deviceSerialNo; }
            set { SetProperty(ref _deviceSerialNo, value); }
        }

        /// <summary>
        /// 데이터연계 키
        /// </summary>
        private string _dataLinkageInfo;
        /// <summary>
        /// 데이터연계 키
        /// </summary>
        public string DataLinkageInfo
        {
            get { return _dataLinkageInfo; }
            set { SetProperty(ref _dataLinkageInfo, value); }
        }

        /// <summary>
        /// 계측기 종류(단말 DT_TYPE_CODE는 상수 값으로 생성 요청하였음)
        /// </summary>
        private string _deviceSpec;
        /// <summary>
        /// 계측기 종류(단말 DT_TYPE_CODE는 상수 값으로 생성 요청하였음)
        /// </summary>
        public string DeviceSpec
        {
            get { return _deviceSpec; }
            set { SetProperty(ref _deviceSpec, value); }
        }
        /// <summary>
        /// 미터 관리 집단 코드
        /// </summary>
        private int _deviceOperGrp;
        /// <summary>
        /// 미터 관리 집단 코드
        /// </summary>
        public int DeviceOperGrp
        {
            get { return _deviceOperGrp; }
            set { SetProperty(ref _deviceOperGrp, value); }
        }

        /// <summary>
        /// 지도 경도
        /// </summary>
        private double _gisX;
        /// <summary>
        /// 지도 경도
        /// </summary>
        public double GisX
        {
            get { return _gisX; }
            set { SetProperty(ref _gisX, value); }
        }

        /// <summary>
        /// 지도 위도
        /// </summary>
        private double _gisY;
        /// <summary>
        /// 지도 위도
        /// </summary>
        public double GisY
        {
            get { return _gisY; }
            set { SetProperty(ref _gisY, value); }
        }

        /// <summary>
        /// 위치 - 지점1
        /// </summary>
        private double _locX1;
        /// <summary>
        /// 위치 - 지점1
        /// </summary>
        public double LocX1
        {
            get { return _locX1; }
            set { SetProperty(ref _locX1, value); }
        }

        /// <summary>
        /// 위치 - 지점2
        /// </summary>
        private double _locY1;
        /// <summary>
        /// 위치 - 지점2
        /// </summary>
        public double LocY1
        {
            get { return _locY1; }
            set { SetProperty(ref _locY1, value); }
        }

        /// <summary>
        /// 위치 - 지점3
        /// </summary>
        private double _locX2;
        /// <summary>
        /// 위치 - 지점3
        /// </summary>
        public double LocX2
        {
            get { return _locX2; }
            set { SetProperty(ref _locX2, value); }
        }

        /// <summary>
        /// 위치 - 지점4
        /// </summary>
        private double _locY2;
        /// <summary>
        /// 위치 - 지점4
        /// </summary>
        public double LocY2
        {
            get { return _locY2; }
            set { SetProperty(ref _locY2, value); }
        }

        /// <summary>
        /// 압력 최종값
        /// </summary>
        private double? _pressValue;
        /// <summary>
        /// 압력 최종값
        /// </summary>
        public double? PressValue
        {
            get { return _pressValue; }
            set { SetProperty(ref _pressValue, value); }
        }

        /// <summary>
        /// 유량 최종값
        /// </summary>
        private double? _flowValue;
        /// <summary>
        /// 유량 최종값
        /// </summary>
        public double? FlowValue
        {
            get { return _flowValue; }
            set { SetProperty(ref _flowValue, value); }
        }

        /// <summary>
        /// 수압 최종값
        /// </summary>
        private double? _supplyValue;
        /// <summary>
        /// 수압값
        /// </summary>
        public double? SupplyValue
        {
            get { return _supplyValue; }
            set { SetProperty(ref _supplyValue, value); }
        }

        /// <summary>
        /// 유속 최종값
        /// </summary>
        private double? _velocityValue;
        /// <summary>
        /// 유속 최종값
        /// </summary>
        public double? VelocityValue
        {
            get { return _velocityValue; }
            set { SetProperty(ref _velocityValue, value); }
        }

        /// <summary>
        /// 용존산소 최종값
        /// </summary>
        private double? _do;
        /// <summary>
        /// 용존산소 최종값
        /// </summary>
        public double? Do
        {
            get { return _do; }
            set { SetProperty(ref _do, value); }
        }

        /// <summary>
        /// 전기전도도 최종값
        /// </summary>
        private double? _ec;
        /// <summary>
        /// 전기전도도 최종값
        /// </summary>
        public double? Ec
        {
            get { return _ec; }
            set { SetProperty(ref _ec, value); }
        }

        /// <summary>
        /// PH 최종값
        /// </summary>
        private double? _ph;
        /// <summary>
        /// PH 최종값
        /// </summary>
        public double? Ph
        {
            get { return _ph; }
            set { SetProperty(ref _ph, value); }
        }

        /// <summary>
        /// 잔류염소 최종값
        /// </summary>
        private double? _chlorine;
        /// <summary>
        /// 잔류염소 최종값
        /// </summary>
        public double? Chlorine
        {
            get { return _chlorine; }
            set { SetProperty(ref _chlorine, value); }
        }

        /// <summary>
        /// 탁도 최종값
        /// </summary>
        private double? _turbidity;
        /// <summary>
        /// 탁도 최종값
        /// </summary>
        public double? Turbidity
        {
            get { return _turbidity; }
            set { SetProperty(ref _turbidity, value); }
        }

        /// <summary>
        /// 모든 계측기가 공유하는 z 인덱스 누적값
        /// </summary>
        private static int _zindex = 0;
        /// <summary>
        /// z 인덱스가 계속적으로 상승하도록 구현
        /// </summary>
        public int ZIndex
        {
            // Every read increments one static counter shared by all devices, so the most recently
            // read marker gets the highest value and draws on top. The value is never reset; after
            // int.MaxValue reads it wraps to negative numbers.
            get { return ++_zindex; }
        }

        /// <summary>
        /// 캔버스 x 좌표값
        /// </summary>
        private double _CanvasX;
        /// <summary>
        /// 캔버스 x 좌표값
        /// </summary>
        public double CanvasX
        {
            get { return _CanvasX; }
            // This setter and the similar ones below raise change notice on every assignment, even
            // when the value is unchanged, unlike the SetProperty setters above.
            set { _CanvasX = value; OnPropertyChanged("CanvasX"); }
        }

        /// <summary>
        /// 캔버스 y 좌표값
        /// </summary>
        private double _CanvasY;
        /// <summary>
        /// 캔버스 y 좌표값
        /// </summary>
        public double CanvasY
        {
            get { return _CanvasY; }
            set { _CanvasY = value; OnPropertyChanged("CanvasY"); }
        }

        /// <summary>
        /// 거리측정#1 X 좌표값
        /// </summary>
        private double _Loc_CanvasX;
        /// <summary>
        /// 거리측정#1 X 좌표값
        /// </summary>
        public double Loc_CanvasX
        {
            get { return _Loc_CanvasX; }
            set { _Loc_CanvasX = value; OnPropertyChanged("Loc_CanvasX"); }
        }

        /// <summary>
        /// 거리측정#1 Y 좌표값
        /// </summary>
        private double _Loc_CanvasY;
        /// <summary>
        /// 거리측정#1 Y 좌표값
        /// </summary>
        public double Loc_CanvasY
        {
            get { return _Loc_CanvasY; }
            set { _Loc_CanvasY = value; OnPropertyChanged("Loc_CanvasY"); }
        }

        /// <summary>
        /// IsSelected의 이유는?
        /// 이건 리스트 박스에서 아이템의 바인딩을 통해서 핀 포인터 아이템을 출력하고,
        /// 아이템이 선택 되었을시에, 즉 다른 핀 포인터가 선택되었을시에, 코드 비하인드에서 해당 먼저 선택된 핀 포인터의 IsSelected = false로 변경하고,
        /// 지금 선택된 새로운 핀 포인터의 IsSelected = true로 각각 설정 하도록 구현했음.
        /// </summary>
        private bool _IsSelected;
        /// <summary>
        /// IsSelected의 이유는?
        /// 이건 리스트 박스에서 아이템의 바인딩을 통해서 핀 포인터 아이템을 출력하고,
        /// 아이템이 선택 되었을시에, 즉 다른 핀 포인터가 선택되었을시에, 코드 비하인드에서 해당 먼저 선택된 핀 포인터의 IsSelected = false로 변경하고,
        /// 지금 선택된 새로운 핀 포인터의 IsSelected = true로 각각 설정 하도록 구현했음.
        /// </summary>
        public bool IsSelected
        {
            get => _IsSelected;
            // Single selection is not enforced here; whoever sets one item true must set the
            // previous one false, as the summary describes.
            set
            {
                _IsSelected = value;
                OnPropertyChanged("IsSelected");
                OnPropertyChanged("BackgroundColor");
                OnPropertyChanged("ForegroundColor");
            }
        }

        /// <summary>
        /// 핀 포인터 x좌표
        /// </summary>
        public double MarkerCenterX { get { return 0.0; } }

        /// <summary>
        /// 핀 포인터 y좌표
        /// </summary>
        public double MarkerCenterY { get { return 50.0; } }

        /// <summary>
        /// 방향각, DT_DIRECTION (도 단위)
        /// </summary>
        public double LineAngle { get { return 0.0; } }
        /// <summary>
        /// 선 길이
        /// </summary>
        public double LineWidth { get { return 0; } }

        /// <summary>
        /// 선택 색상 배경(Property : IsSelected)
        /// </summary>
        public Brush BackgroundColor
        {
            // A new brush is created on every read; the unselected brush is a default
            // SolidColorBrush, whose color is fully transparent.
            get
            {
                if (IsSelected)
                    return new SolidColorBrush(Color.FromArgb(255, 37, 138, 190));
                else
                    return new SolidColorBrush();
            }
        }

        /// <summary>
        /// 선택 색상 전경(Property : IsSelected)
        /// </summary>
        public Brush ForegroundColor
        {
            get
            {
                if (IsSelected)
                    return Brushes.White;
                else
                    return Brushes.Black;
            }
        }

        /// <summary>
        /// 계측기 타입에 따른 핀 포인터
        /// </summary>
        private DataTemplate _MarkerTemplate;
        // 계측기 타입에 따른 핀 포인터
        public DataTemplate MarkerTemplate
        {
            get => _MarkerTemplate;
            set
            {
                _MarkerTemplate = value;
                OnPropertyChanged("MarkerTemplate");
            }
        }

        /// <summary>
        /// 선택된 계측기 타입에 따른 핀 포인터
        /// </summary>
        private DataTemplate _SelectedMarkerTemplate;
        /// <summary>
        /// 선택된 계측기 타입에 따른 핀 포인터
        /// </summary>
        public DataTemplate SelectedMarkerTemplate
        {
            get => _SelectedMarkerTemplate;
            set
            {
                _SelectedMarkerTemplate = value;
                OnPropertyChanged("SelectedMarkerTemplate");
            }
        }

        /// <summary>
        /// 계측기 하나 하나 보이게 할지 보이지 않게 할지 정한다.
        /// </summary>
        private Visibility _ItemVisibility = Visibility.Collapsed;
        /// <summary>
        /// 계측기 하나 하나 보이게 할지 보이지 않게 할지 정한다.
        /// </summary>
        public Visibility ItemVisibility
        {
            get
            {
                return _ItemVisibility;
            }
            set
            {
                _ItemVisibility = value;
                OnPropertyChanged("ItemVisibility");
            }
        }

        /// <summary>
        /// 계측기 위치 LocX1
        /// </summary>
        private decimal _LOC_X1;
        /// <summary>
        /// 계측기 위치 LocX1
        /// </summary>
        public decimal LOC_X1
        {
            get
            {
                return _LOC_X1;
            }
            set
            {
                _LOC_X1 = value;
                OnPropertyChanged("LOC_X1");
            }
        }

        /// <summary>
        /// 계측기 위치 LocX2
        /// </summary>
        private decimal _LOC_X2;
        /// <summary>
        /// 계측기 위치 LocX2
        /// </summary>
        public decimal LOC_X2
        {
            get { return _LOC_X2; }
            set { _LOC_X2 = value; OnPropertyChanged("LOC_X2"); }
        }

        /// <summary>
        /// 계측기 위치 LocY1
        /// </summary>
        private decimal _LOC_Y1;
        /// <summary>
        /// 계측기 위치 LocY1
        /// </summary>
        public decimal LOC_Y1
        {
            get { return _LOC_Y1; }
            set { _LOC_Y1 = value; OnPropertyChanged("LOC_Y1"); }
        }

        /// <summary>
        /// 계측기 위치 LocY2
        /// </summary>
        private decimal _LOC_Y2;
        /// <summary>
        /// 계측기 위치 LocY2
        /// </summary>
        public decimal LOC_Y2
        {
            get { return _LOC_Y2; }
            set { _LOC_Y2 = value; OnPropertyChanged("LOC_Y2"); }
        }

        /// <summary>
        /// 계측기 위치 x
        /// </summary>
        private decimal _GIS_X;
        /// <summary>
        /// 계측기 위치 x
        /// </summary>
        public decimal GIS_X
        {
            get { return _GIS_X; }
            set { _GIS_X = value; OnPropertyChanged("GIS_X"); }
        }

        /// <summary>
        /// 계측기 위치 Y
        /// </summary>
        private decimal _GIS_Y;
        /// <summary>
        /// 계측기 위치 Y
        /// </summary>
        public decimal GIS_Y
        {
            get { return _GIS_Y; }
            set { _GIS_Y = value; OnPropertyChanged("GIS_Y"); }
        }

        /// <summary>
        /// 계측기 이름
        /// </summary>
        private string _DeviceName = string.Empty;
        /// <summary>
        /// 계측기 이름
        /// </summary>
        public string DeviceName
        {
            get { return _DeviceName; }
            set { _DeviceName = value; OnPropertyChanged("DeviceName"); }
        }

        /// <summary>
        /// 계측기 위치1 ~ 계측기 위치2까지의 거리를 나타낸다.
        /// </summary>
        private double _Distance;
        /// <summary>
        /// 계측기 위치1 ~ 계측기 위치2까지의 거리를 나타낸다.
        /// </summary>
        public double Distance
        {
            get => _Distance;
            set
            {
                _Distance = value;
                OnPropertyChanged("Distance");
            }
        }

        /// <summary>
        /// 주제도에서 동일한 조건의 데이터를 선택할수있도록 구성, 각 실증에서 필요한 주제도 적용
        /// 물산업프로젝트 - 탁도 및 차단밸브(라이트블루), blinkbox - 프로그램 작동유무, 연통관 - IOT
        /// </summary>
        private bool _IsChecked;
        /// <summary>
        /// 주제도에서 동일한 조건의 데이터를 선택할수있도록 구성, 각 실증에서 필요한 주제도 적용
        /// 물산업프로젝트 - 탁도 및 차단밸브(라이트블루), blinkbox - 프로그램 작동유무, 연통관 - IOT
        /// </summary>
        public bool IsChecked
        {
            get => _IsChecked;
            set
            {
                _IsChecked = value;
                OnPropertyChanged("IsChecked");
            }
        }

        #endregion
    }
}
