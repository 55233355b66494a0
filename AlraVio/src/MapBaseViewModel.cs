using System.Collections.ObjectModel;
using System.Net.Http;
using System.Reflection;
using System.Security.Authentication;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using LanvoRix;
using FensaTia;
using DorleZo;
using DevExpress.Map;
using DevExpress.Xpf.Map;

namespace AlraVio;

/// <summary>
/// What the map view models (QuarelixMapViewModel, QuarelixGisMapViewModel, QuarelixLocationMapViewModel) share:
/// the map control and its view state, the geo server addresses, the layers the GIS and location maps keep,
/// and the address/altitude look-ups. A WindowViewModel, so IsBusy, Overlay and Invoke come with it.
/// </summary>
public class MapBaseViewModel : WindowViewModel
{
    private MapControl _map;
    private double _mapZoomLevel = ConstLibMap.kDefaultZoomLevel;
    private double _mapMinZoomLevel = ConstLibMap.kDefaultMinZoomLevel;
    private double _mapMaxZoomLevel = ConstLibMap.kDefaultMaxZoomLevel;
    private CoordPoint _mapCenterPoint = new GeoPoint(0, 0);
    private GeoPoint _siteMapCenterPoint = new GeoPoint(ConstLibMap.kDefaultLatitude, ConstLibMap.kDefaultLongitude);
    private Cursor _mapCursor = Cursors.Arrow;
    private Point _mouseClickPoint;
    private MapDataProviderBase _mainImageLayerDataPrivider;
    private string _mapUrl = ConstLibMap.kVWorldMaptileBaseUri + ConstLibMap.kVWorldApiKey + "/Base/{tileLevel}/{tileX}/{tileY}.png";
    private MapType _mapStyle;
    private MapProviderType _mapProviderType;
    private string _geoServerAddress;
    private int _geoServerPort;
    private IEnumerable<GisLayerAttMapInfo> _gisLayerAttMapInfoList;
    private ObservableCollection<LayerInfo> _activeLayerList = new ObservableCollection<LayerInfo>();
    private VectorLayer _selectedFeatureLayer;
    private IList<ThemeLayerInfo> _themeLayerInfoList = new ObservableCollection<ThemeLayerInfo>();
    private MapItemStorage _themaMapLayerStorage = new MapItemStorage();
    private bool _isUseMapScrolling = true;

    /// <summary>The corners of the area the map shows, as the last viewport change gave them.</summary>
    protected ViewportChangedEventArgs _currentViewPort;

    protected readonly HttpClient _httpClient = new HttpClient();

    /// <summary>Templates, images and brushes of the map items.</summary>
    protected readonly ResourceDictionary _resourceDictionary = new()
    {
        Source = new Uri("pack://application:,,,/AlraVio;component/Themes/CommonResources.xaml", UriKind.RelativeOrAbsolute)
    };

    /// <summary>Keeps one HttpClient for each map element whose image is being requested.</summary>
    protected Dictionary<MapCustomElement, HttpClient> imageSourceRequestDict = new Dictionary<MapCustomElement, HttpClient>();

    public MapBaseViewModel(ViewModelBase parent = null) : base(parent)
    {
    }

    #region 지도
    public MapControl Map { get => _map; set => SetProperty(ref _map, value); }
    public double MapZoomLevel { get => _mapZoomLevel; set => SetProperty(ref _mapZoomLevel, value); }
    public double MapMinZoomLevel { get => _mapMinZoomLevel; set => SetProperty(ref _mapMinZoomLevel, value); }
    public double MapMaxZoomLevel { get => _mapMaxZoomLevel; set => SetProperty(ref _mapMaxZoomLevel, value); }
    public CoordPoint MapCenterPoint { get => _mapCenterPoint; set => SetProperty(ref _mapCenterPoint, value); }
    /// <summary>The centre the map starts at and falls back to (the site's default position).</summary>
    public GeoPoint SiteMapCenterPoint { get => _siteMapCenterPoint; set => SetProperty(ref _siteMapCenterPoint, value); }
    public Cursor MapCursor { get => _mapCursor; set => SetProperty(ref _mapCursor, value); }
    /// <summary>Where on the map control the mouse was last clicked (screen pixels).</summary>
    public Point MouseClickPoint { get => _mouseClickPoint; set => SetProperty(ref _mouseClickPoint, value); }
    public MapDataProviderBase MainImageLayerDataPrivider { get => _mainImageLayerDataPrivider; set => SetProperty(ref _mainImageLayerDataPrivider, value); }
    /// <summary>Tile address template of the base map ({tileLevel}, {tileX}, {tileY}).</summary>
    public string MapUrl { get => _mapUrl; set => SetProperty(ref _mapUrl, value); }
    public MapType MapStyle { get => _mapStyle; set => SetProperty(ref _mapStyle, value); }
    public MapProviderType MapProviderType { get => _mapProviderType; set => SetProperty(ref _mapProviderType, value); }
    /// <summary>False right after a move to a customer, so the next zoom keeps that customer centred.</summary>
    public bool IsUseMapScrolling { get => _isUseMapScrolling; set => SetProperty(ref _isUseMapScrolling, value); }
    #endregion

    #region 실행환경
    public ServerCode ServerCD { get; set; }
    public Assembly ExeAssembly { get; set; }
    public string AppName { get; set; }
    public string AppRootDir { get; set; }
    public string KmlFileFolder { get; set; }
    #endregion

    #region 지도서버
    public string GeoServerAddress { get => _geoServerAddress; set => SetProperty(ref _geoServerAddress, value); }
    public int GeoServerPort { get => _geoServerPort; set => SetProperty(ref _geoServerPort, value); }
    /// <summary>Scheme, host and port of the geo server; the request paths start with /geoserver.</summary>
    public string GeoServerUrl => $"{GeoServerAddress}:{GeoServerPort}";
    /// <summary>TMS tiles: {0} layer, {1} zoom, {2} column, {3} row.</summary>
    public string TmsUrl => GeoServerUrl + "/geoserver" + ConstLibMap.kGeoTmsRequestCommonUri;
    /// <summary>WMS image: {0} layer, {1}..{4} west, south, east, north, {5} width, {6} height.</summary>
    public string WmsUrl => GeoServerUrl + ConstLibMap.kGeoWmsRequestCommonUri;
    /// <summary>WMS image of a box: same placeholders as WmsUrl.</summary>
    public string WmsBBoxUrl => GeoServerUrl + ConstLibMap.kGeoWmsRequestCommonUri;
    /// <summary>WFS features as KML: {0} layer, {1} start index, {2}..{5} minX, minY, maxX, maxY.</summary>
    public string WfsBBoxUrl => GeoServerUrl + ConstLibMap.kGeoWfsRequestCommonUri + "&startIndex={1}&bbox={2},{3},{4},{5}";
    /// <summary>WFS features as KML inside a polygon: {0} layer, {1} the ring's "x y" pairs.</summary>
    public string WfsPolygonUrl => GeoServerUrl + ConstLibMap.kGeoWfsPolygonCqlFilterParameterUri;
    #endregion

    #region GIS 레이어
    /// <summary>Descriptions of the GIS attribute names (ITEM -> ITEM_DESC).</summary>
    public IEnumerable<GisLayerAttMapInfo> GisLayerAttMapInfoList { get => _gisLayerAttMapInfoList; set => SetProperty(ref _gisLayerAttMapInfoList, value); }
    /// <summary>The GIS layers now on the map.</summary>
    public ObservableCollection<LayerInfo> ActiveLayerList { get => _activeLayerList; set => SetProperty(ref _activeLayerList, value); }
    /// <summary>Shows the feature picked in the layer property dialog.</summary>
    public VectorLayer SelectedFeatureLayer { get => _selectedFeatureLayer; set => SetProperty(ref _selectedFeatureLayer, value); }
    /// <summary>The theme (WMS) layers that can be shown; the GIS and location maps set the list they are given.</summary>
    public IList<ThemeLayerInfo> ThemeLayerInfoList { get => _themeLayerInfoList; set => SetProperty(ref _themeLayerInfoList, value); }
    public MapItemStorage ThemaMapLayerStorage { get => _themaMapLayerStorage; set => SetProperty(ref _themaMapLayerStorage, value); }

    public MapItemStorage ContextMenuLayerData
    {
        get { return _contextMenuLayerData; }
        set { SetProperty(ref _contextMenuLayerData, value); }
    }
    protected MapItemStorage _contextMenuLayerData = new MapItemStorage();

    public MapItemStorage SuyonggaLayerData
    {
        get { return _suyonggaLayerData; }
        set { SetProperty(ref _suyonggaLayerData, value); }
    }
    protected MapItemStorage _suyonggaLayerData = new MapItemStorage();

    /// <summary>The description of a GIS attribute name, or the name itself when none is listed.</summary>
    protected string GisAttKeyConvert(GisShapeFeatureInfo info, string attName)
    {
        var desc = GisLayerAttMapInfoList?.FirstOrDefault(c => c.Item == attName)?.ItemDesc;
        return string.IsNullOrEmpty(desc) ? attName : desc;
    }

    /// <summary>The value shown for a GIS attribute: as read (no code table is held here).</summary>
    protected string GisAttValueConvert(GisShapeFeatureInfo info, string attName, string value)
    {
        return value;
    }
    #endregion

    #region 이미지 레이어
    /// <summary>Loads the image of a theme map element for the area the map now shows.</summary>
    protected void SetThemeLayerImageSource(MapCustomElement element, string url)
    {
        SetDataLayerImageSource(element, url, _currentViewPort?.TopLeft, (int)Map.ActualWidth, (int)Math.Floor(Map.ActualHeight));
    }

    /// <summary>
    /// Loads the image at url into the element (an Image content) sized width x height and anchored at location.
    /// Each element keeps one HttpClient in imageSourceRequestDict: a new request disposes the previous one, so
    /// only the latest url sets the image.
    /// </summary>
    protected async void SetDataLayerImageSource(MapCustomElement element, string url, GeoPoint location, int width, int height)
    {
        try
        {
            if (imageSourceRequestDict.ContainsKey(element))
            {
                imageSourceRequestDict[element].Dispose();
                imageSourceRequestDict.Remove(element);
            }

            imageSourceRequestDict.Add(element, new HttpClient());

            using (HttpResponseMessage response = await imageSourceRequestDict[element].GetAsync(new Uri(url, UriKind.Absolute)))
            {
                if (response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    byte[] imageByte = await response.Content.ReadAsByteArrayAsync();
                    if (element.Content is System.Windows.Controls.Image image)
                    {
                        image.Width = width;
                        image.Height = height;
                        image.Source = UtilUI.MakeBitmapImageFromByteArray(imageByte);
                        element.Location = location;
                    }
                }
                else
                    LogUtil.AddLog($"{response.ReasonPhrase}", LogType.ERROR, LogSrcType.PC);
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
        }
    }
    #endregion

    #region 주소/표고
    /// <summary>The lot-number (지번) and road-name (도로명) addresses of a point, from the VWorld address service.</summary>
    protected async Task<Tuple<string, string>> GetAddress(double lat, double lon)
    {
        string url = string.Format(ConstLibMap.kVWorldPointSearchUri, lon, lat);
        string parcel = string.Empty;
        string road = string.Empty;
        using (var document = System.Text.Json.JsonDocument.Parse(await _httpClient.GetStringAsync(url)))
        {
            if (document.RootElement.TryGetProperty(ConstLibMap.kJsonTokenKeyResponse, out var response)
                && response.TryGetProperty(ConstLibMap.kJsonTokenKeyResult, out var result)
                && result.ValueKind == System.Text.Json.JsonValueKind.Array)
            {
                foreach (var item in result.EnumerateArray())
                {
                    string type = item.TryGetProperty("type", out var typeElement) ? typeElement.GetString() : null;
                    string text = item.TryGetProperty(ConstLibMap.kJsonTokenKeyText, out var textElement) ? textElement.GetString() : null;
                    if (type == ConstLibMap.kJsonTokenKeyRoadAddress)
                        road = text;
                    else
                        parcel = text;
                }
            }
        }
        return Tuple.Create(parcel, road);
    }

    /// <summary>
    /// The altitude of a point in metres, from the map service's topographic point query: the answer's
    /// InsertObjects hold the altitude when IsSuccess is 1, else Message is shown.
    /// </summary>
    protected async Task<double> GetAlititude(double lat, double lon) {
        var rstval = 0.0;
        try {
            JsPoint jsPoint = new() { X=lat, Y=lon };
            {
                using var httpClientHandler = new HttpClientHandler();
                httpClientHandler.SslProtocols = SslProtocols.Tls12;
                var clientHandler = httpClientHandler;
                HttpClient httpClient = new HttpClient(clientHandler);
                httpClient.Timeout = TimeSpan.FromMinutes(1);
                httpClient.DefaultRequestHeaders.ExpectContinue = false;
                var requestMessage = new HttpRequestMessage(HttpMethod.Post, "http://gis.example:7022/IMapService/Get_TopographysectionPoint");
                var stringContent = new System.Net.Http.StringContent(System.Text.Json.JsonSerializer.Serialize(jsPoint), System.Text.Encoding.UTF8, "application/json");
                requestMessage.Content = stringContent;
                var response = await httpClient.SendAsync(requestMessage);
                var responseAsString = await response.Content.ReadAsStringAsync();
                var node = System.Text.Json.Nodes.JsonNode.Parse(responseAsString);
                using (var doc = System.Text.Json.JsonDocument.Parse(responseAsString)) {
                    var root = doc.RootElement;
                    if (root.TryGetProperty("IsSuccess", out var successValue)
                        && root.TryGetProperty("InsertObjects", out var objects)
                        && root.TryGetProperty("Message", out var message)) {
                        if (successValue.TryGetInt32(out var success)) {
                            if (success == 1) {
                                foreach (var insertedObject in objects.EnumerateArray().ToList()) {
                                    var elevatorNode = insertedObject.ToString();
                                    var node2 = System.Text.Json.Nodes.JsonNode.Parse(elevatorNode);
                                    rstval = double.Parse(node2.ToString());
                                }
                            }
                            else {
                                DorleZo.DialogManager.Alert(Overlay, message.GetString());
                            }
                        }
                    }
                }

                return rstval;
            }
            
        }
        catch (Exception exc) {
            LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}", LogType.ERROR, LogSrcType.PC);
            LogStr = AlraVio.Localization.Res.map_GetAltitudeInfoFailed + "\r\n" + exc.Message;
            return 0.0;
        }
    }
    #endregion
}
