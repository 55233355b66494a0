using LanvoRix;
using FensaTia;
using DevExpress.Xpf.Map;
using System;
using System.Windows.Media.Imaging;

namespace AlraVio
{
    /// <summary>
    /// 레이어 정보
    /// </summary>
    public class LayerInfo : ViewModelBase
    {
        private bool _isChecked;
        /// <summary>
        /// 레이어 사용 등록 여부
        /// </summary>
        public bool IsChecked
        {
            get { return _isChecked; }
            // CheckChanged fires on every assignment, even when the value does not change.
            set { SetProperty(ref _isChecked, value); this.CheckChanged?.Invoke(this);}
        }

        private string _baseLayerKey;
        /// <summary>
        /// 레이어 명칭
        /// ex) GisDevice, GisPipeline
        /// </summary>
        public string BaseLayerKey
        {
            get { return _baseLayerKey; }
            set { SetProperty(ref _baseLayerKey, value); }
        }

        private string _baseAttKey;
        /// <summary>
        /// 레이어 명칭
        /// ex) GisDevice, GisPipeline
        /// </summary>
        public string BaseAttKey
        {
            get { return _baseAttKey; }
            set { SetProperty(ref _baseAttKey, value); }
        }

        private string _targetLayerName;
        /// <summary>
        /// 레이어 명칭
        /// ex) GisDevice, GisPipeline
        /// </summary>
        public string TargetLayerName
        {
            get { return _targetLayerName; }
            set { SetProperty(ref _targetLayerName, value); }
        }

        private string _targetAttName;
        /// <summary>
        /// 레이어 명칭
        /// ex) GisDevice, GisPipeline
        /// </summary>
        public string TargetAttName
        {
            get { return _targetAttName; }
            set { SetProperty(ref _targetAttName, value); }
        }

        private GisMappingType _mappingType;
        /// <summary>
        /// 매핑 대상 종류
        /// </summary>
        public GisMappingType MappingType
        {
            get { return _mappingType; }
            set { SetProperty(ref _mappingType, value); }
        }

        private string _displayName;
        /// <summary>
        /// 레이어 목록 텍스트 입력
        /// </summary>
        public string DisplayName
        {
            get { return _displayName; }
            set { SetProperty(ref _displayName, value); }
        }

        private ShapeType _shapeType;
        /// <summary>
        /// 도형정보 구분
        /// </summary>
        public ShapeType ShapeType
        {
            get { return _shapeType; }
            set { SetProperty(ref _shapeType, value); }
        }

        private ImageLayer _imageLayer;
        /// <summary>
        /// 이미지 레이어
        /// </summary>
        public ImageLayer ImageLayer
        {
            get { return _imageLayer; }
            set { SetProperty(ref _imageLayer, value); }
        }

        /// <summary>
        /// 상위 레이어 선택 체크
        /// </summary>
        public event Action IsSelectionChanged;

        /// <summary>
        /// Static, so one selected layer is tracked across all LayerInfo instances in the process.
        /// </summary>
        private static LayerInfo _prevSelectionLayer;
        private bool _isSelection;
        public bool IsSelection
        {
            get { return _isSelection; }
            set
            {
                // Setting the previous layer false re-enters this setter on that layer, which
                // raises its own IsSelectionChanged before this one does.
                SetProperty(ref _isSelection, value);
                // 선택 항목은 하나만 유지되도록 이전 선택을 해제
                if (_prevSelectionLayer != null && _prevSelectionLayer != this && _prevSelectionLayer.IsSelection)
                {
                    _prevSelectionLayer.IsSelection = false;
                    // After this, _prevSelectionLayer is null until the next line sets it to this,
                    // which happens only when the new value is true.
                    _prevSelectionLayer = null;
                }

                if (_isSelection)
                {
                    _prevSelectionLayer = this;

                    // 선택하면 활성화
                    if (IsChecked != true)
                        IsChecked = true;
                }

                // Raised on every assignment, true or false, even if the value did not change.
                IsSelectionChanged?.Invoke() ;
            }
        }

        private int _counting;
        /// <summary>
        /// 레이어 객체 Count
        /// </summary>
        public int Counting
        {
            get { return _counting; }
            set { SetProperty(ref _counting, value); }
        }

        private string _note=string.Empty;
        /// <summary>
        /// 비고사항
        /// </summary>
        public string Note
        {
            get { return _note; }
            set { SetProperty(ref _note, value); }
        }
        private string _shapePropName=string.Empty;
        /// <summary>
        /// Shp파일에 대한 속성 정보 파일명
        /// </summary>
        public string ShapePropName
        {
            get { return _shapePropName; }
            set { SetProperty(ref _shapePropName, value); }
        }

        private BitmapImage _layerMarker;
        /// <summary>
        /// 레이어 이미지
        /// </summary>
        public BitmapImage LayerMarker
        {
            get { return _layerMarker; }
            set { SetProperty(ref _layerMarker, value); }
        }


        private DataLayerType _dataLayerType;
        /// <summary>
        /// 레이어 항목 타입
        /// </summary>
        public DataLayerType DataLayerType
        {
            get { return _dataLayerType; }
            set { SetProperty(ref _dataLayerType, value); }
        }

        /// <summary>
        /// 체크 표시 변경
        /// </summary>
        public event Action<LayerInfo> CheckChanged;
    }
}
