using LanvoRix;
using FensaTia;
using DevExpress.Map;
using DevExpress.Xpf.Map;
using System.Collections.Generic;
using System.Windows;

namespace AlraVio
{
    /// <summary>
    /// One GIS feature on the map: its layer, label texts, tooltip attributes, coordinates and the
    /// DevExpress map item that draws it.
    /// </summary>
    public class GisShapeFeatureInfo: ViewModelBase
    {
        /// <summary>
        /// 속성정보 클래스
        /// </summary>
        private LayerInfo _layerInfo;
        /// <summary>
        /// 속성정보 클래스
        /// </summary>
        public LayerInfo LayerInfo
        {
            get { return _layerInfo; }
            set { SetProperty(ref _layerInfo, value); }
        }
        /// <summary>
        /// MapItem(라벨)의 Text에 표시될 문자
        /// </summary>
        private string _displayName = string.Empty;
        /// <summary>
        /// MapItem(라벨)의 Text에 표시될 문자
        /// </summary>
        public string DisplayName
        {
            get { return _displayName; }
            set { SetProperty(ref _displayName, value); }
        }
        /// <summary>
        ///  상수도 라벨 문자열(물산업 전용-검침군 이름 표시)
        /// </summary>
        private string _waterCutDisplayName = string.Empty;
        /// <summary>
        ///  상수도 라벨 문자열(물산업 전용-검침군 이름 표시)
        /// </summary>
        public string WaterCutDisplayName
        {
            get { return _waterCutDisplayName; }
            set { SetProperty(ref _waterCutDisplayName, value); }
        }
        /// <summary>
        /// 툴팁에 표시할 속성 리스트
        /// </summary>
        private MapItemAttributeCollection _propertyList;
        /// <summary>
        /// 툴팁에 표시할 속성 리스트
        /// </summary>
        public MapItemAttributeCollection PropertyList
        {
            get { return _propertyList; }
            set { SetProperty(ref _propertyList, value); }
        }
        /// <summary>
        /// 속성 리스트
        /// </summary>
        private Dictionary<string, string> _attList=new Dictionary<string, string>();
        /// <summary>
        /// 속성 리스트
        /// </summary>
        public Dictionary<string, string> AttList
        {
            get { return _attList; }
            set { SetProperty(ref _attList, value); }
        }
        /// <summary>
        /// Map 객체의 좌표 리스트.
        /// 점 및 라인의 경우 1개, 폴리곤은 구성하는 꼭지점 좌표값  모두가 이 리스트에 들어간다
        /// </summary>
        private List<Point> _coordiList=new List<Point>();
        /// <summary>
        /// Map 객체의 좌표 리스트.
        /// 점 및 라인의 경우 1개, 폴리곤은 구성하는 꼭지점 좌표값  모두가 이 리스트에 들어간다
        /// </summary>
        public List<Point> CoordiList
        {
            get { return _coordiList; }
            // Replacing the list raises change notice, but adding points to the existing list does
            // not, so the view must redraw some other way after in-place edits.
            set { SetProperty(ref _coordiList, value); }
        }
        /// <summary>
        /// Map의 Item 객체(ex:MapDot, MapLine, MapPolygon)
        /// </summary>
        private MapItem _mapObjectItem;
        /// <summary>
        /// Map의 Item 객체(ex:MapDot, MapLine, MapPolygon)
        /// </summary>
        public MapItem MapObjectItem
        {
            get { return _mapObjectItem; }
            set { SetProperty(ref _mapObjectItem, value); }
        }
        /// <summary>
        /// 읽기 전용 여부(false시 수정허용)
        /// - 데이터 SourceType: [System, User] 인 경우 수정 불가
        /// - 장비 SourceType : [Ref] 인 경우 수정 가능
        /// </summary>
        private bool _isReadOnly=true;
        /// <summary>
        /// 읽기 전용 여부(false시 수정허용)
        /// - 데이터 SourceType: [System, User] 인 경우 수정 불가
        /// - 장비 SourceType : [Ref] 인 경우 수정 가능
        /// </summary>
        public bool IsReadOnly
        {
            get { return _isReadOnly; }
            set { SetProperty(ref _isReadOnly, value); }
        }
        /// <summary>
        /// 객체 식별자(1)
        /// </summary>
        private string _objectKey=string.Empty;
        /// <summary>
        /// 객체 식별자(1)
        /// </summary>
        public string ObjectKey
        {
            get { return _objectKey; }
            set { SetProperty(ref _objectKey, value); }
        }
        /// <summary>
        /// 객체 식별자(2)
        /// </summary>
        private string _objectCode = string.Empty;
        /// <summary>
        /// 객체 식별자(2)
        /// </summary>
        public string ObjectCode
        {
            get { return _objectCode; }
            set { SetProperty(ref _objectCode, value); }
        }
        /// <summary>
        /// 라벨 화면 표시 좌표(PointLayer의 경우 MapObjectItem:Location=LocationPoint 으로 지정)
        /// </summary>
        private CoordPoint _locationPoint;
        /// <summary>
        /// 라벨 화면 표시 좌표(PointLayer의 경우 MapObjectItem:Location=LocationPoint 으로 지정)
        /// </summary>
        public CoordPoint LocationPoint
        {
            get { return _locationPoint; }
            set { SetProperty(ref _locationPoint, value); }
        }
    }
}
