/*
 * Holds the bindable state for a DevExpress map view. That state covers title and visibility
 * flags, selection, drawing collections, one MapItemStorage per layer, vector layers, and backing
 * fields for commands and legend settings. Each public setter goes through SetProperty, so bound
 * controls are notified of changes. The constructor records the server code and block layer name,
 * derives local folders from the entry assembly name, logs them, and runs ThemeMapInit last. After
 * construction, MapFunctionInit chooses which base functions, title and legend settings apply.
 * GeoServerConnectionInfoSet stores the server address and port.
 */
using System.Collections;
using System.Collections.ObjectModel;
using System.Diagnostics.Eventing.Reader;
using System.IO;
#pragma warning disable CA1416 // 이 호출 사이트는 모든 플랫폼에서 호출됩니다.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Xml.XPath;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using DevExpress.Map;
using DevExpress.Xpf.Map;
using Microsoft.Web.WebView2.Wpf;
using static System.Formats.Asn1.AsnWriter;
using static System.Net.Mime.MediaTypeNames;
using static System.Net.WebRequestMethods;

namespace AlraVio
{
    public partial class QuarelixMapViewModel : MapBaseViewModel
    {
        #region FIELD

        private object _selectedItem;
        private IEnumerable<object> _displayItemList;
        private IEnumerable<string> _addressSearchingResult;
        private bool _isPoiSelected;
        /// <summary>
        /// The drawing flag and the drawing item type are kept separately. The IsDrawingMode setter
        /// reads DrawingItemType at the moment the flag changes, so the type should be set before
        /// the flag is switched.
        /// </summary>
        private bool _isDrawingMode;
        private DrawItemType _drawingItemType;
        private bool _useWMS;
        private bool _isRoadViewVisible;
        private string _roadViewUrl;

        /// <summary>
        /// Remembers which MapBaseFunction value MapFunctionInit was last called with. It stays at
        /// the enum default until that call.
        /// </summary>
        private MapBaseFunction _mapBase;
        private bool _isSubTitleVisible;
        private WebView2 _map3D;
        private double _dist;
        private MapPolygon _drawingPolygon;
        private MapPolyline _drawingPolyLine;

        #endregion

        #region PROPERTY


        public bool IsControlVisible
        {
            get { return _isControlVisible; }
            set { SetProperty(ref _isControlVisible, value); }
        }
        /// <summary>
        /// Starts true, so the map controls are shown until a caller hides them.
        /// </summary>
        private bool _isControlVisible = true;

        public string Title
        {
            get { return _title; }
            set { SetProperty(ref _title, value); }
        }
        /// <summary>
        /// The default title is read from the resource once, when the instance is created. A later
        /// change of the resource value only reaches the view if Title is assigned again.
        /// </summary>
        private string _title = Res.common_Map;

        public object SelectedItem
        {
            get { return _selectedItem; }
            set { SetProperty(ref _selectedItem, value); }
        }

        public IEnumerable<object> DisplayItemList
        {
            get { return _displayItemList; }
            set { SetProperty(ref _displayItemList, value); }
        }

        public IEnumerable<string> AddressSearchingResult
        {
            get { return _addressSearchingResult; }
            set { SetProperty(ref _addressSearchingResult, value); }
        }

        public bool IsPoiSelected
        {
            get { return _isPoiSelected; }
            set { SetProperty(ref _isPoiSelected, value); }
        }

        /// <summary>
        /// <para>지도의 툴팁(또는 컨텍스트메뉴,단축키)사용 여부 설정</para>
        /// <para>기본값 : True</para>
        /// </summary>
        public bool IsContextMenuEnabled
        {
            get { return _isContextMenuEnabled; }
            set { SetProperty(ref _isContextMenuEnabled, value); }
        }
        private bool _isContextMenuEnabled = true;


        public bool IsDrawingMode
        {
            get { return _isDrawingMode; }
            set
            {
                // SetProperty returns true only when the new value differs from the stored one.
                // Assigning the same flag twice therefore skips the type dispatch below.
                if (SetProperty(ref _isDrawingMode, value))
                {
                    switch (this.DrawingItemType)
                    {
                        case DrawItemType.LINE:
                            {
                                break;
                            }
                        case DrawItemType.RECT:
                            break;
                        case DrawItemType.ELLIPSE:
                            break;
                        case DrawItemType.POLYLINE:
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        public DrawItemType DrawingItemType
        {
            get { return _drawingItemType; }
            set { SetProperty(ref _drawingItemType, value); }
        }

        public bool UseWMS
        {
            get { return _useWMS; }
            set { SetProperty(ref _useWMS, value); }
        }

        public bool IsRoadViewVisible
        {
            get { return _isRoadViewVisible; }
            set { SetProperty(ref _isRoadViewVisible, value); }
        }

        public string RoadViewUrl
        {
            get { return _roadViewUrl; }
            set { SetProperty(ref _roadViewUrl, value); }
        }

        /// <summary>
        /// MapFunctionInit assigns this after its branch has run, so handlers of this property's
        /// change notification see the title and subtitle flags that branch already set.
        /// </summary>
        public MapBaseFunction MapBase
        {
            get { return _mapBase; }
            set { SetProperty(ref _mapBase, value); }
        }

        public bool IsTitleVisible
        {
            get { return _isTitleVisible; }
            set { SetProperty(ref _isTitleVisible, value); }
        }
        /// <summary>
        /// Starts true. MapFunctionInit overwrites it for All and FunctionsType1 with its
        /// titleVisible argument, and sets it to false for FunctionsType2.
        /// </summary>
        private bool _isTitleVisible = true;

        public bool IsSubTitleVisible
        {
            get { return _isSubTitleVisible; }
            set { SetProperty(ref _isSubTitleVisible, value); }
        }

        /// <summary>
        /// This and the other toolbar-button visibilities below start as Hidden, not Collapsed. WPF
        /// therefore keeps their layout space reserved while they are not shown, and the toolbar
        /// does not shift when they appear.
        /// </summary>
        public Visibility IsThemeMapButtonVisible
        {
            get { return _isThemeMapButtonVisible; }
            set { SetProperty(ref _isThemeMapButtonVisible, value); }
        }
        private Visibility _isThemeMapButtonVisible = Visibility.Hidden;

        public Visibility IsSuyonggaLayerViewButtonVisible
        {
            get { return _isSuyonggaLayerViewButtonVisible; }
            set { SetProperty(ref _isSuyonggaLayerViewButtonVisible, value); }
        }
        private Visibility _isSuyonggaLayerViewButtonVisible = Visibility.Hidden;

        public Visibility IsTopographysectionViewButtonVisible
        {
            get { return _isTopographysectionButtonVisible; }
            set { SetProperty(ref _isTopographysectionButtonVisible, value); }
        }
        private Visibility _isTopographysectionButtonVisible = Visibility.Hidden;

        public Visibility IsMap3DViewButtonVisible
        {
            get { return _isMap3DViewButtonVisible; }
            set { SetProperty(ref _isMap3DViewButtonVisible, value); }
        }

        /// <summary>
        /// Same Hidden default as the other buttons. It is a Visibility rather than a bool, so it
        /// can be bound straight to a Visibility property without a converter.
        /// </summary>
        private Visibility _isMap3DViewButtonVisible = Visibility.Hidden;

        public Visibility IsAddressSearchButtonVisible
        {
            get { return _isAddressSearchButtonVisible; }
            set { SetProperty(ref _isAddressSearchButtonVisible, value); }
        }
        private Visibility _isAddressSearchButtonVisible = Visibility.Hidden;

        public Visibility IsMap2DTypeButtonVisible
        {
            get { return _isMap2DTypeButtonVisible; }
            set { SetProperty(ref _isMap2DTypeButtonVisible, value); }
        }
        private Visibility _isMap2DTypeButtonVisible = Visibility.Hidden;

        public Visibility IsDrawButtonVisible
        {
            get { return _isDrawButtonVisible; }
            set { SetProperty(ref _isDrawButtonVisible, value); }
        }
        private Visibility _isDrawButtonVisible = Visibility.Hidden;

        /// <summary>
        /// The drawing collections are created non-null, so items can be added right away without
        /// null checks. Replacing a whole collection through its setter raises a change
        /// notification so bound views switch to the new instance.
        /// </summary>
        public ObservableCollection<MapLine> DrawingLines
        {
            get { return _drawingLines; }
            set { SetProperty(ref _drawingLines, value); }
        }
        private ObservableCollection<MapLine> _drawingLines = new ObservableCollection<MapLine>();

        public ObservableCollection<MapRectangle> DrawingRects
        {
            get { return _drawingRects; }
            set { SetProperty(ref _drawingRects, value); }
        }
        private ObservableCollection<MapRectangle> _drawingRects = new ObservableCollection<MapRectangle>();

        public ObservableCollection<MapEllipse> DrawingEllipses
        {
            get { return _drawingEllipses; }
            set { SetProperty(ref _drawingEllipses, value); }
        }
        private ObservableCollection<MapEllipse> _drawingEllipses = new ObservableCollection<MapEllipse>();

        /// <summary>
        /// The WebView2 control for the 3D map is held directly by the view model. Assigning a
        /// different control raises a change notification like the other properties.
        /// </summary>
        public WebView2 Map3D
        {
            get { return _map3D; }
            set { SetProperty(ref _map3D, value); }
        }
        /// <summary>
        /// SetProperty's result is ignored here, so nothing else reacts when the distance changes
        /// beyond the standard notification.
        /// </summary>
        public double Dist
        {
            get { return _dist; }
            set
            {
                SetProperty(ref _dist, value);
            }
        }

        /// <summary>
        /// The in-progress drawn polygon and polyline are single objects, unlike the line,
        /// rectangle and ellipse collections above. Setting either one replaces the previous shape
        /// instead of adding to a list.
        /// </summary>
        public MapPolygon DrawingPolygon
        {
            get { return _drawingPolygon; }
            set { SetProperty(ref _drawingPolygon, value); }
        }

        public MapPolyline DrawingPolyLine
        {
            get { return _drawingPolyLine; }
            set { SetProperty(ref _drawingPolyLine, value); }
        }


        /// <summary>
        /// Each layer gets its own MapItemStorage created with the instance, so items added to one
        /// layer never appear in another. Swapping a storage through its setter notifies bindings
        /// to use the new one.
        /// </summary>
        public MapItemStorage WmsDataLayerData
        {
            get { return _wmsDataLayerData; }
            set { SetProperty(ref _wmsDataLayerData, value); }
        }
        private MapItemStorage _wmsDataLayerData = new MapItemStorage();

        public MapItemStorage SpreadLayerData
        {
            get { return _spreadLayerData; }
            set { SetProperty(ref _spreadLayerData, value); }
        }
        private MapItemStorage _spreadLayerData = new MapItemStorage();

        public MapItemStorage DrawingLayerData
        {
            get { return _drawingLayerData; }
            set { SetProperty(ref _drawingLayerData, value); }
        }
        private MapItemStorage _drawingLayerData = new MapItemStorage();

        // ContextMenuLayerData: declared in MapBaseViewModel (the location map uses it too)

        // SuyonggaLayerData: declared in MapBaseViewModel (the location map uses it too)

        public MapItemStorage DataLayerStarageData
        {
            get { return _dataLayerStarageData; }
            set { SetProperty(ref _dataLayerStarageData, value); }
        }
        private MapItemStorage _dataLayerStarageData = new MapItemStorage();

        // ThemeLayerInfoList: declared in MapBaseViewModel (the GIS and location maps set it too)

        public MapItemStorage ThemeLayerData
        {
            get { return _themeLayerData; }
            set { SetProperty(ref _themeLayerData, value); }
        }
        private MapItemStorage _themeLayerData = new MapItemStorage();

        /// <summary>
        /// Legend entries for the data layer. The collection starts empty and non-null, so bound
        /// lists show nothing until items are added.
        /// </summary>
        public ObservableCollection<DataLayerLegendItem> DataLayerLegendList
        {
            get { return _dataLayerLegendList; }
            set { SetProperty(ref _dataLayerLegendList, value); }
        }
        private ObservableCollection<DataLayerLegendItem> _dataLayerLegendList = new ObservableCollection<DataLayerLegendItem>();

        public MapItemStorage TopographysectionLayerData
        {
            get { return _topographysectionLayerData; }
            set { SetProperty(ref _topographysectionLayerData, value); }
        }
        private MapItemStorage _topographysectionLayerData = new MapItemStorage();

        public MapItemStorage AddressSearchResultLayerData
        {
            get { return _addressSearchResultLayerData; }
            set { SetProperty(ref _addressSearchResultLayerData, value); }
        }
        private MapItemStorage _addressSearchResultLayerData = new MapItemStorage();

        /// <summary>
        /// A fixed set of WMS layer names, each paired with a Count starting at 0. The list is an
        /// instance field, so every view model has its own copy and Count values are not shared
        /// between map views.
        /// </summary>
        private List<ThemeMapInfo> _themeMapInfoList = new List<ThemeMapInfo>()
        {
            new ThemeMapInfo { WmsName = "lt_l_moctlink", Count = 0 },
            new ThemeMapInfo { WmsName = "lp_pa_cbnd_bubun", Count = 0 },
            new ThemeMapInfo { WmsName = "lp_pa_cbnd_bonbun", Count = 0 },
            new ThemeMapInfo { WmsName = "lt_c_spbd", Count = 0 },
            new ThemeMapInfo { WmsName = "lt_l_sprd", Count = 0 },
            new ThemeMapInfo { WmsName = "lt_c_uq111", Count = 0 },
            new ThemeMapInfo { WmsName = "lt_c_uq112", Count = 0 },
            new ThemeMapInfo { WmsName = "lt_c_uq113", Count = 0 },
            new ThemeMapInfo { WmsName = "lt_c_uq114", Count = 0 },
            new ThemeMapInfo { WmsName = "lt_c_adsido", Count = 0 },
            new ThemeMapInfo { WmsName = "lt_c_adsigg", Count = 0 },
            new ThemeMapInfo { WmsName = "lt_c_ademd", Count = 0 },
            new ThemeMapInfo { WmsName = "lt_c_adri", Count = 0 },
            new ThemeMapInfo { WmsName = "lt_c_wkmbbsn", Count = 0 },
            new ThemeMapInfo { WmsName = "lt_c_wkmmbsn", Count = 0 },
            new ThemeMapInfo { WmsName = "lt_c_wkmsbsn", Count = 0 },
            new ThemeMapInfo { WmsName = "lt_c_wkmstrm", Count = 0 },
            new ThemeMapInfo { WmsName = "lt_p_weissitemf", Count = 0 },
            new ThemeMapInfo { WmsName = "lt_p_weissiteme", Count = 0 },
            new ThemeMapInfo { WmsName = "lt_p_weissitema", Count = 0 },
            new ThemeMapInfo { WmsName = "lt_p_weissitemb", Count = 0 },
            new ThemeMapInfo { WmsName = "lt_p_weisplafacw", Count = 0 },
            new ThemeMapInfo { WmsName = "lt_c_um710", Count = 0 },
            new ThemeMapInfo { WmsName = "lt_p_weisplafacl", Count = 0 },
            new ThemeMapInfo { WmsName = "lt_l_gimsfault", Count = 0 },
            new ThemeMapInfo { WmsName = "lt_c_gimshydro", Count = 0 },
            new ThemeMapInfo { WmsName = "lt_l_gimsec", Count = 0 },
            new ThemeMapInfo { WmsName = "lt_c_gimslinea", Count = 0 },
            new ThemeMapInfo { WmsName = "lt_l_gimslinea", Count = 0 },
            new ThemeMapInfo { WmsName = "lt_l_gimsdepth", Count = 0 },
            new ThemeMapInfo { WmsName = "lt_l_gimspoten", Count = 0 },
            new ThemeMapInfo { WmsName = "lt_l_gimsdirec", Count = 0 },
            new ThemeMapInfo { WmsName = "lt_c_gimsscs", Count = 0 },
            new ThemeMapInfo { WmsName = "lt_c_asitsoildra", Count = 0 },
            new ThemeMapInfo { WmsName = "lt_c_asitdeepsoil", Count = 0 },
            new ThemeMapInfo { WmsName = "lt_c_asitsoildep", Count = 0 },
            new ThemeMapInfo { WmsName = "lt_c_asitsurston", Count = 0 },
            new ThemeMapInfo { WmsName = "lt_p_weisplafaca", Count = 0 },
            new ThemeMapInfo { WmsName = "lt_p_weisplafacv", Count = 0 },
            new ThemeMapInfo { WmsName = "lt_p_weisplaface", Count = 0 },
            new ThemeMapInfo { WmsName = "lt_c_lhzone", Count = 0 },
        };

        #region THEMEMAP_INFO

        /// <summary>
        /// The currently active theme layers. The collection starts empty and is separate from the
        /// fixed name list above.
        /// </summary>
        private ObservableCollection<ThemeLayerInfo> _activeThemeMapList = new ObservableCollection<ThemeLayerInfo>();

        #endregion


        #region SUYONGGALAYER_ADD
        private MapItemStorage _workHistoryPathData = new MapItemStorage();
        #endregion

        /// <summary>
        /// Holds the SuyonggaMapDot items tracked as selected. The list starts empty and is created
        /// per instance.
        /// </summary>
        private List<SuyonggaMapDot> _SelectedCustomList = new List<SuyonggaMapDot>();

        /// <summary>
        /// String-keyed map from names to MapPath shapes. A Dictionary holds at most one MapPath
        /// per key: the indexer replaces an existing entry, while Add throws on a duplicate key.
        /// </summary>
        private Dictionary<string, MapPath> _shapeDict = new Dictionary<string, MapPath>();

        /// <summary>
        /// Names kept in a plain List, so the same name can appear more than once unless callers
        /// check Contains first.
        /// </summary>
        private List<string> _inValidShapeBlocks = new List<string>();

        /// <summary>
        /// Keyed by int, with values typed as object, so any entry must be cast back to its real
        /// type when read.
        /// </summary>
        private Dictionary<int, object> _topographysectionWindow = new Dictionary<int, object>();
        // imageSourceRequestDict: declared in MapBaseViewModel (the GIS and location maps use it too)

        private MapItemStorage _installProgressLayerData = new MapItemStorage();

        #region PARENT_CONTROL_BIND


        /// <summary>
        /// Holds whichever drawn item is currently selected. It is typed as object, so lines,
        /// rectangles, ellipses or other shapes can all be stored.
        /// </summary>
        public object SelectedDrawingItem
        {
            get { return _selectedDrawingItem; }
            set { SetProperty(ref _selectedDrawingItem, value); }
        }
        private object _selectedDrawingItem;



        public string SmallBlockTargetLayerName
        {
            get { return _smallBlockTargetLayerName; }
            set { SetProperty(ref _smallBlockTargetLayerName, value); }
        }
        private string _smallBlockTargetLayerName;

        /// <summary>
        /// The URL is rebuilt on every read from GeoServerUrl and SmallBlockTargetLayerName. No
        /// notification is raised when either input changes, so bound targets only see a new URL
        /// when they read it again.
        /// </summary>
        public string SmallBlockWFSUrl
        {
            get
            {
                // It builds a WFS 2.0.0 GetFeature request asking for KML. For example, with
                // GeoServerUrl "G" and layer "Blocks", the result is
                // "G/geoserver/Layer/wfs?service=WFS&version=2.0.0&request=GetFeature&typeName=Layer:Blocks&outputFormat=kml".
                // C# string concatenation treats a null layer name as empty, which leaves
                // "typeName=Layer:" with nothing after it.
                string url = GeoServerUrl + "/geoserver/Layer" + "/wfs?service=WFS&version=2.0.0&request=GetFeature" +
                    "&typeName=Layer:" + SmallBlockTargetLayerName + "&outputFormat=kml";
                return url;
            }
        }


        #endregion

        public VectorLayer SuyonggaLayer
        {
            get { return _suyonggaLayer; }
            set { SetProperty(ref _suyonggaLayer, value); }
        }
        private VectorLayer _suyonggaLayer;

        public VectorLayer BlockSpreadLayer
        {
            get { return _blockSpreadLayer; }
            set { SetProperty(ref _blockSpreadLayer, value); }
        }
        private VectorLayer _blockSpreadLayer;

        /// <summary>
        /// Flag for whether the 3D map is on. It is kept apart from Map3D, which holds the WebView2
        /// control itself.
        /// </summary>
        public bool Is3DMapOn { get { return _is3DMapOn; } set { SetProperty(ref _is3DMapOn, value); } }
        private bool _is3DMapOn;

        public bool IsTopographysectionOn
        {
            get { return _isTopographysectionOn; }
            set { SetProperty(ref _isTopographysectionOn, value); }
        }
        private bool _isTopographysectionOn;

        /// <summary>
        /// The polyline drawn for the topography section. Its layer and storage are held separately
        /// in TopographysectionLayer and TopographysectionLayerData.
        /// </summary>
        public MapPolyline TopographysectionPolyLine
        {
            get { return _topographysectionPolyLine; }
            set { SetProperty(ref _topographysectionPolyLine, value); }
        }
        private MapPolyline _topographysectionPolyLine;

        public VectorLayer TopographysectionLayer
        {
            get { return _topographysectionLayer; }
            set { SetProperty(ref _topographysectionLayer, value); }
        }
        private VectorLayer _topographysectionLayer;
        public VectorLayer AddressSearchResultLayer
        {
            get { return _addressSearchResultLayer; }
            set { SetProperty(ref _addressSearchResultLayer, value); }
        }
        private VectorLayer _addressSearchResultLayer;
        /// <summary>
        /// The address picked from the search results. It is kept apart from
        /// AddressSearchingResult, which holds only the result strings.
        /// </summary>
        public vWorldAddressInfo SelectedAddressInfo
        {
            get { return _SelectedAddressInfo; }
            set { SetProperty(ref _SelectedAddressInfo, value); }
        }
        private vWorldAddressInfo _SelectedAddressInfo;

        private MapLayerLegendType _maplayerlegenttype;
        private bool _isMeterUnitFileterLegend;

        private bool _isThemeMapOn;

        private bool _isActiveThemeMapVisible;

        private bool _useAutoSelect;

        private bool _isLegendVisible;

        private BitmapImage _themeMapLegendImage;

        /// <summary>
        /// Starts as an empty string, not null, so it can be concatenated or compared without a
        /// null check.
        /// </summary>
        private string _dataLayerCqlFilter = string.Empty;

        private string _selectedShapeBlockName;

        DataTemplate _shapeTileTemplete;

        private GeoPoint _boundingBoxTopLeft;

        private GeoPoint _boundingBoxBottomRight;

        private double _mapActualWidth;

        private double _mapActualHeight;

        private Visibility _isItemLegendVisible;

        private ObservableCollection<SelectableItemViewModel<object>> _legenditems;

        private bool _isLegendItemCheck;

        #endregion PROPERTY

        #region COMMAND

        /// <summary>
        /// Backing fields for the map commands. The type argument of each one is the parameter its
        /// command receives. Road view, address and elevation take a (double, double) pair,
        /// display-item changes take a list of selectable items, and the Suyongga command takes
        /// SuyonggaMapDot items.
        /// </summary>
        private RelayCommand<object> _closeCommand;

        private RelayCommand<object> _mapMouseLeftButtonDownCommand;

        private RelayCommand<object> _mapMouseRightButtonDownCommand;

        private RelayCommand<object> _mapMouseMoveCommand;

        private RelayCommand<object> _mapZoomLevelChangeCommand;

        private RelayCommand<object> _mapLostMouseCaptureCommand;

        private RelayCommand<object> _mapMouseDoubleClickCommand;

        private RelayCommand<object> _mapMouseLeftButtonUpCommand;

        private RelayCommand<object> _mapContextMenuCommand;

        private RelayCommand<object> _testCommand;

        private RelayCommand<ValueTuple<double, double>> _roadViewCommand;

        private RelayCommand<ValueTuple<double, double>> _showAddressCommand;

        private RelayCommand<ValueTuple<double, double>> _checkElevationCommand;

        private RelayCommand<object> _mapLoadCommand;

        private RelayCommand<object> _mapRefreshCommand;

        private RelayCommand<object> _mapSelectionChangedCommand;

        private RelayCommand<object> _imageLayerViewportChangedCommand;

        private RelayCommand<object> _changeMapProviderCommand;

        private RelayCommand<object> _changeMapTypeCommand;

        private RelayCommand<object> _themeMapToggleCommand;

        private RelayCommand<object> _themeMapItemToggleCommand;

        private RelayCommand<object> _autoThemeMapToggleCommand;

        private RelayCommand<object> _searchAddressCommand;

        private RelayCommand<object> _mapClearCommand;

        private RelayCommand<object> _topographysectionToggleCommand;

        private RelayCommand<object> _legendItemCheckedCommand;

        private RelayCommand<object> _map3DWebViewLoadedCommand;

        private RelayCommand<IEnumerable<SelectableItemViewModel<object>>> _changeDisplayItemsCommand;

        /// <summary>
        /// The element names Lat/Lon and LatOffset/LonOffset exist only at compile time. Any
        /// (double, double) tuple can be passed, so callers must keep the order as latitude first,
        /// then longitude.
        /// </summary>
        private RelayCommand<(double Lat, double Lon)> _mapMoveCommand;

        private RelayCommand<(double LatOffset, double LonOffset)> _mapMoveScreenCommand;

        private RelayCommand<IEnumerable<SuyonggaMapDot>> _suyonggaDisplayItemsChangeCommand;
        #endregion COMMAND

        #region MEMBER

        private CoordPoint _lastPoint;  //마지막 위치
        /// <summary>
        /// Keeps the Shift key state as a plain field with no change notification, so it is not
        /// meant for binding.
        /// </summary>
        private bool _isShiftDown;

        #endregion MEMBER

        #region CONSTRUCTOR

        /// <summary>
        /// Chains to the main constructor with a null parent and the given code. The block layer
        /// name therefore becomes the empty default, and ServerCD ends up equal to code once both
        /// bodies have run.
        /// </summary>
        public QuarelixMapViewModel(ServerCode code) : this(null, code)
        {
            this.ServerCD = code;
        }
        /// <summary>
        /// Field for the install-progress vector layer. It pairs with _installProgressLayerData
        /// declared above.
        /// </summary>
        private VectorLayer _installProcessLayer;

        /// <summary>
        /// The steps run in a fixed order: the base constructor, then the server code and block
        /// layer name, then the folder paths and their log entry, and ThemeMapInit last.
        /// ThemeMapInit therefore runs with all of those values already set.
        /// </summary>
        public QuarelixMapViewModel(ViewModelBase parent = null, ServerCode code = ServerCode.NONE, string blockLayerName = "")
            : base(parent)
        {
            WhoAmI = "기본 지도 VM";

            ServerCD = code;
            // An empty default layer name leaves SmallBlockWFSUrl ending in "typeName=Layer:"
            // until a name is assigned.
            SmallBlockTargetLayerName = blockLayerName;

            // Assembly.GetEntryAssembly returns null when there is no managed entry point, for
            // example when the code is hosted from unmanaged code. The next line then falls back
            // to an empty AppName instead of throwing.
            ExeAssembly = System.Reflection.Assembly.GetEntryAssembly();
            AppName = (ExeAssembly == null) ? "" : ExeAssembly.GetName().Name;

            // The local root is fixed under the C: drive and has one folder per application name.
            // With AppName "Foo" it becomes C:\QUARELIX\Foo\CLIENT\MAIN. With an empty AppName,
            // Path.Combine skips the empty part and gives C:\QUARELIX\CLIENT\MAIN, so every host
            // without an entry assembly shares that folder.
            AppRootDir = System.IO.Path.Combine(@"C:\QUARELIX\", AppName, @"CLIENT\MAIN");
            // KML files are kept under the application root, so KmlFileFolder follows AppRootDir.
            // With the example above it is C:\QUARELIX\Foo\CLIENT\MAIN\KML.
            KmlFileFolder = Path.Combine(AppRootDir, "KML");
            // Logs all four values in a single INFO entry, so the folders chosen for this run can
            // be checked in the log.
            LogUtil.AddLog($"ExeAssembly={ExeAssembly}/AppName={AppName}/AppRootDir={AppRootDir}/KmlFileFolder={KmlFileFolder}", LogType.INFO, LogSrcType.PC);


            ThemeMapInit();
        }
        #endregion CONSTRUCTOR

        /// <summary>
        /// Applies a preset of base functions and title and legend settings. All turns on all three
        /// base functions, FunctionsType1 turns on only the middle one, FunctionsType2 turns on the
        /// subtitle instead of the title, and any other value turns all three off. titleVisible is
        /// only used by the All and FunctionsType1 branches. Every call then stores the function
        /// and legend type, resets the additional functions to off, and applies the meter-unit
        /// legend rule.
        /// </summary>
        public void MapFunctionInit(MapBaseFunction obj, MapLayerLegendType legendtype, bool titleVisible = true)
        {
            if (obj == MapBaseFunction.All)
            {
                BaseFunctionInit(true, true, true);
                IsTitleVisible = titleVisible;
            }
            else if (obj == MapBaseFunction.FunctionsType1)
            {
                BaseFunctionInit(false, true, false);
                IsTitleVisible = titleVisible;
            } else if (obj == MapBaseFunction.FunctionsType1) // GIS 지도 편집모드
            {
                BaseFunctionInit(false, true, false);
                IsTitleVisible = titleVisible;
            } else if (obj == MapBaseFunction.FunctionsType2) // 지도 줌기능 실제뷰
            {
                // FunctionsType2 does not call BaseFunctionInit at all. The base functions keep
                // whatever state they had before, while the title is hidden and the subtitle is
                // shown regardless of titleVisible.
                IsSubTitleVisible = true;
                IsTitleVisible = false;
                IsItemLegendVisible = Visibility.Hidden;
            }
            else
            {
                // In this branch IsTitleVisible is not assigned, so it keeps its current value,
                // which is true for a new instance.
                BaseFunctionInit(false, false, false);
            }

            // These are assigned after the branch, so the legend check below reads the value
            // passed in this call and not a previous one.
            MapBase = obj;
            Maplayerlegenttype = legendtype;

            // Runs on every call with all five flags false. Any additional functions turned on
            // earlier are switched off again each time this method is called.
            AddBaseFunctionInit(false, false, false, false, false);

            // Runs after the branch above, so for the meter-unit work board legend the item legend
            // ends up hidden even when the All or FunctionsType1 branch ran. The meter-unit filter
            // flag is only set to true here and is never cleared by this method.
            if (Maplayerlegenttype == MapLayerLegendType.METERUNIT_WORK_BOARD)
            {
                IsItemLegendVisible = Visibility.Hidden;
                IsMeterUnitFileterLegend = true;
            }
        }

        /// <summary>
        /// Only stores the address and port. Nothing is reconnected or reloaded here, so values
        /// that depend on them are picked up the next time they are read.
        /// </summary>
        public void GeoServerConnectionInfoSet(string url, int port)
        {
            GeoServerAddress = url;
            GeoServerPort = port;
        }
    }

}
