/*
 * Builds and refreshes three kinds of overlay for the map view model. Install-progress groups
 * become coloured polylines, plus one marker control per point whose buttons raise a
 * filter-changed event. Checked data-layer legend items are folded into a CQL filter, which
 * UpdateDataMap appends to a WMS GetMap request for the GeoServer layer. UpdateThemeMap sends
 * similar WMS requests for each checked theme layer whose zoom range includes the current zoom.
 * Both paths pass their URL to SetThemeLayerImageSource, which keeps one HttpClient per map
 * element in imageSourceRequestDict and places the returned PNG at the current top-left
 * bounding-box corner.
 */
using LanvoRix;
using FensaTia;
using AlraVio.Control;
using DorleZo;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DevExpress.Map;
using DevExpress.Xpf.Map;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml.Linq;
using Color = System.Drawing.Color;

namespace AlraVio;
/// <summary>
/// 지도기능의 ViewModel
/// </summary>
public partial class QuarelixMapViewModel : MapBaseViewModel
{
    
    #region 지도 설치/BM진행상황
    public VectorLayer? InstallProcessLayer
    {
        get => _installProcessLayer; set { SetProperty(ref _installProcessLayer, value); }
    }

    /// <summary>
    /// Storage behind the install-progress layer. RmUnitInstallProcessMarkerInit clears and refills
    /// its Items on every call, so it must be assigned before that call; if it is null, the call
    /// throws and the catch logs the error.
    /// </summary>
    public MapItemStorage? InstallProgressLayerData
    {
        get => _installProgressLayerData;
        set { SetProperty(ref _installProgressLayerData, value); }
    }

    /// <summary>
    /// Replaces everything on the install-progress layer with the given groups. Each group gets one
    /// polyline through its points in list order, plus one marker per point, all in the group's
    /// rotating colour. An empty list leaves the layer attached but empty.
    /// </summary>
    public void RmUnitInstallProcessMarkerInit(List<InstallProgressMarkerInfo> list)
    {
        try
        {
            // The layer is created only once and bound to the shared storage. Later calls reuse
            // it, so only the storage contents change.
            if (_installProcessLayer is null)
            {
                _installProcessLayer = new VectorLayer();
                _installProcessLayer.Data = _installProgressLayerData;
                _installProcessLayer.EnableSelection = false;
                _installProcessLayer.EnableHighlighting = false;
                _installProcessLayer.ToolTipEnabled = false;
            }

            // The Contains check stops the same layer from being added twice when this method runs
            // repeatedly.
            if (!Map.Layers.Contains(_installProcessLayer))
                Map.Layers.Add(_installProcessLayer);

            // Old polylines and markers are removed first, so markers from a previous call never
            // mix with the new set.
            _installProgressLayerData.Items.Clear();

            int index = 0;
            foreach (InstallProgressMarkerInfo item in list)
            {
                // The brush key comes from the group position. For example, the third group looks
                // up WorkerBoarderMaker2. If the resource is missing or is not a SolidColorBrush,
                // the result is null and the line and markers are drawn without that colour.
                SolidColorBrush? brush = _resourceDictionary[$"WorkerBoarderMaker{index}"] as SolidColorBrush;

                MapPolyline mapline = new MapPolyline();
                mapline.Stroke = brush;
                mapline.StrokeStyle = new StrokeStyle
                {
                    Thickness = 3,
                    DashCap = System.Windows.Media.PenLineCap.Round,
                    EndLineCap = System.Windows.Media.PenLineCap.Round
                };
                // This is a deferred projection from GIS X/Y to longitude/latitude. AddRange below
                // enumerates it once to build the polyline.
                IEnumerable<GeoPoint> points = item.InstallProgressList.Select(c =>
                {
                    return new GeoPoint
                    {
                        Longitude = c.GisX,
                        Latitude = c.GisY,
                    };
                });
                mapline.Points.AddRange(points);
                _installProgressLayerData.Items.Add(mapline);

                // Each point also becomes an interactive marker. Its data item receives the group
                // brush and both button commands before the control binds to it.
                foreach (InstallProgress innerItem in item.InstallProgressList)
                {
                    innerItem.MarkerBrush = brush;
                    // Both commands take the clicked InstallProgress as their parameter. The
                    // handlers ignore any other parameter type.
                    innerItem.DetailWorkerSearchButtonClickCommand = new RelayCommand<object>(DetailWorkerSearchButtonClick);
                    innerItem.InstallStatusHistoryButtonClickCommand = new RelayCommand<object>(InstallStatusHistoryButtonClick);

                    // The marker control gets the data item as its DataContext, so its bindings
                    // read the brush and commands set just above.
                    InstallProgressMarker markerControl = new InstallProgressMarker();
                    markerControl.DataContext = innerItem;

                    MapCustomElement element = new MapCustomElement();
                    element.Content = markerControl;
                    element.Location = new GeoPoint()
                    {
                        Longitude = innerItem.GisX,
                        Latitude = innerItem.GisY,
                    };
                    _installProgressLayerData.Items.Add(element);
                }

                // The colour index cycles through 0 to 20, which is 21 brushes. Groups 1 to 21 use
                // indices 0 to 20, and group 22 starts again at 0.
                if (index == 20)
                    index = 0;
                else
                    index++;
            }
        }
        catch (Exception ex)
        {
            // Any failure stops the rebuild part-way and is only logged, so the layer may show
            // just the groups processed so far.
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
        }
    }

    /// <summary>
    /// Raises the marker filter event with the worker id and panel date range, with the flag set to
    /// false. This is the only difference from the history handler below.
    /// </summary>
    private void DetailWorkerSearchButtonClick(object? obj)
    {
        try
        {
            if (obj is InstallProgress data)
                this.OnInstallProgressMarkerFilterChanged(new InstallProgressMarkerFilterChangedEventArgs(data.WorkManSeqID, data.PanelStartDate, data.PanelEndDate, false));
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
        }
    }

    /// <summary>
    /// Same event and arguments as the detail search handler, but with the flag set to true.
    /// </summary>
    private void InstallStatusHistoryButtonClick(object? obj)
    {
        try
        {
            if (obj is InstallProgress data)
                this.OnInstallProgressMarkerFilterChanged(new InstallProgressMarkerFilterChangedEventArgs(data.WorkManSeqID, data.PanelStartDate, data.PanelEndDate, true));
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
        }
    }
    #endregion

    #region 데이터 레이어

    /// <summary>
    /// CQL expression built by Legend_CheckChanged from the checked legend items. An empty string
    /// makes UpdateDataMap fall back to an IS NULL filter.
    /// </summary>
    public string DataLayerCqlFilter { get => _dataLayerCqlFilter; set => SetProperty(ref _dataLayerCqlFilter, value); }

    /// <summary>
    /// 레전드아이템을 추가한다.
    /// </summary>
    /// <param name="obj"></param>
    public void DataLayerLegendItemsAdd(object? obj)
    {
        // Only the METERUNIT_WORK_BOARD legend type is handled. For any other type the call does
        // nothing and the filter is not rebuilt.
        if (Maplayerlegenttype == MapLayerLegendType.METERUNIT_WORK_BOARD)
        {
            if (obj is IEnumerable<MeterDurability> enums)
            {
                foreach (MeterDurability item in enums)
                {
                    DataLayerLegendItem tempItem = new DataLayerLegendItem();
                    tempItem.LegendTitle = item.GetDisplayAttributeInfo(DisplayAttrType.NAME);
                    tempItem.LayerType = MapLayerLegendType.METERUNIT_WORK_BOARD;
                    tempItem.IsUseChecked = true;
                    tempItem.MarkerBrush = DataLayerLegendMarkerBrush(item);
                    tempItem.IsColorMarkerView = true;
                    tempItem.CheckChanged += Legend_CheckChanged;
                    // The enum's integer value is stored and later becomes the number compared in
                    // the CQL filter.
                    tempItem.ItemValue = (int)item;
                    DataLayerLegendList.Add(tempItem);
                }
            }

            // One rebuild runs after all items are added, rather than once per item. Items are
            // appended to the existing list, which is not cleared here.
            Legend_CheckChanged();
        }
    }

    /// <summary>
    /// 레전드아이템 색상을 변경한다.
    /// </summary>
    /// <param name="obj"></param>
    private SolidColorBrush DataLayerLegendMarkerBrush(object obj)
    {
        // This empty brush is the result for any non-MeterDurability argument or any unlisted enum
        // value.
        SolidColorBrush solidColorBrush = new SolidColorBrush();
        
        // The check is on the exact type, so a boxed MeterDurability is required. Another enum
        // with the same numbers would fall through to the empty brush.
        if (obj.GetType() == typeof(MeterDurability))
        {
            switch ((MeterDurability)obj)
            {
                case MeterDurability.UNDER_1YEAR:
                    // Every case follows the same pattern: the key is MeterOldBrush followed by
                    // the enum's integer value. A missing or non-brush resource gives null.
                    solidColorBrush = _resourceDictionary[$"MeterOldBrush{(int)MeterDurability.UNDER_1YEAR}"] as SolidColorBrush;
                    break;
                case MeterDurability.BETWEEN_1TO2:
                    solidColorBrush = _resourceDictionary[$"MeterOldBrush{(int)MeterDurability.BETWEEN_1TO2}"] as SolidColorBrush;
                    break;
                case MeterDurability.BETWEEN_2TO3:
                    solidColorBrush = _resourceDictionary[$"MeterOldBrush{(int)MeterDurability.BETWEEN_2TO3}"] as SolidColorBrush;
                    break;
                case MeterDurability.BETWEEN_3TO4:
                    solidColorBrush = _resourceDictionary[$"MeterOldBrush{(int)MeterDurability.BETWEEN_3TO4}"] as SolidColorBrush;
                    break;
                case MeterDurability.BETWEEN_4TO5:
                    solidColorBrush = _resourceDictionary[$"MeterOldBrush{(int)MeterDurability.BETWEEN_4TO5}"] as SolidColorBrush;
                    break;
                case MeterDurability.BETWEEN_5TO6:
                    solidColorBrush = _resourceDictionary[$"MeterOldBrush{(int)MeterDurability.BETWEEN_5TO6}"] as SolidColorBrush;
                    break;
                case MeterDurability.BETWEEN_6TO7:
                    solidColorBrush = _resourceDictionary[$"MeterOldBrush{(int)MeterDurability.BETWEEN_6TO7}"] as SolidColorBrush;
                    break;
                case MeterDurability.BETWEEN_7TO8:
                    solidColorBrush = _resourceDictionary[$"MeterOldBrush{(int)MeterDurability.BETWEEN_7TO8}"] as SolidColorBrush;
                    break;
                case MeterDurability.EXCEED:
                    solidColorBrush = _resourceDictionary[$"MeterOldBrush{(int)MeterDurability.EXCEED}"] as SolidColorBrush;
                    break;
                case MeterDurability.UNDEFINED:
                    solidColorBrush = _resourceDictionary[$"MeterOldBrush{(int)MeterDurability.UNDEFINED}"] as SolidColorBrush;
                    break;
                default:
                    break;
            }
        }
        return solidColorBrush;
    }

    /// <summary>
    /// 레전드아이템을 초기화한다.
    /// </summary>
    private void DataLayerLegendInit()
    {
        // Adds five fixed legend entries with hard-coded colours. Only the title, type, brush and
        // handler are set; ItemValue and IsUseChecked keep whatever DataLayerLegendItem defaults
        // to.
        if (Maplayerlegenttype == MapLayerLegendType.METERUNIT_WORK_BOARD)
        {
            DataLayerLegendItem TempItem = new DataLayerLegendItem();
            TempItem.LegendTitle = "1년미만";
            TempItem.LayerType = Maplayerlegenttype;
            TempItem.MarkerBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 8, 96, 107));
            TempItem.CheckChanged += Legend_CheckChanged;
            DataLayerLegendList.Add(TempItem);

            TempItem = new DataLayerLegendItem();
            TempItem.LegendTitle = "1~3년";
            TempItem.LayerType = Maplayerlegenttype;
            TempItem.MarkerBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 115, 179, 215));
            TempItem.CheckChanged += Legend_CheckChanged;
            DataLayerLegendList.Add(TempItem);

            TempItem = new DataLayerLegendItem();
            TempItem.LegendTitle = "3~5년";
            TempItem.LayerType = Maplayerlegenttype;
            TempItem.MarkerBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 136, 209, 124));
            TempItem.CheckChanged += Legend_CheckChanged;
            DataLayerLegendList.Add(TempItem);

            TempItem = new DataLayerLegendItem();
            TempItem.LegendTitle = "5~7년";
            TempItem.LayerType = Maplayerlegenttype;
            TempItem.MarkerBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 251, 62));
            TempItem.CheckChanged += Legend_CheckChanged;
            DataLayerLegendList.Add(TempItem);

            TempItem = new DataLayerLegendItem();
            TempItem.LegendTitle = "7년초과";
            TempItem.LayerType = Maplayerlegenttype;
            TempItem.MarkerBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 210, 35, 42));
            TempItem.CheckChanged += Legend_CheckChanged;
            DataLayerLegendList.Add(TempItem);
        }
    }


    /// <summary>
    /// 레전드 칙 체인지
    /// </summary>
    /// <param name="obj"></param>
    private void Legend_CheckChanged(DataLayerLegendItem? obj = null)
    {
        try
        {
            // The filter is rebuilt from scratch on every check change, so it always reflects the
            // current set of checked items.
            DataLayerCqlFilter = string.Empty;
            if (Maplayerlegenttype == MapLayerLegendType.METERUNIT_WORK_BOARD)
            {
                foreach (DataLayerLegendItem item in DataLayerLegendList)
                {
                    if (item.IsUseChecked)
                    {
                        // When exactly one item is checked, no trailing separator is added.
                        // Otherwise each checked item, including the last one, gets " or "
                        // appended.
                        if (DataLayerLegendList.Where(c => c.IsUseChecked is true).Count() == 1)
                            DataLayerCqlFilter += $"{FilterParameter} = {item.ItemValue}";
                        else
                            DataLayerCqlFilter += $"{FilterParameter} = {item.ItemValue} or ";
                    }
                }
            }

            // This removes the four-character trailing " or ". For example, with values 0 and 3
            // checked, the string "FilterParameter = 0 or FilterParameter = 3 or " becomes
            // "FilterParameter = 0 or FilterParameter = 3".
            if (DataLayerLegendList.Where(c => c.IsUseChecked is true).Count() > 1)
                DataLayerCqlFilter = DataLayerCqlFilter.Substring(0, DataLayerCqlFilter.Length - 4);

            // The map is re-requested on every rebuild. Errors here and during the build are
            // swallowed without logging.
            UpdateDataMap();
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// 데이터 지도를 업데이트 한다.
    /// </summary>
    private void UpdateDataMap()
    {
        try
        {
            // Nothing is drawn before the map control exists. The URL below needs its actual width
            // and height.
            if (Map is null)
                return;

            // The data layer holds a single image element, taken as the first item, which is
            // created on first use and then reused. Each refresh only replaces its image source.
            MapCustomElement? element = DataLayerStarageData.Items.FirstOrDefault() as MapCustomElement;
            if (element is null)
            {
                element = new MapCustomElement();
                element.Content = new System.Windows.Controls.Image
                {
                    Stretch = Stretch.Fill,
                    IsHitTestVisible = false,
                };
                element.Tag = element.Tag;
                DataLayerStarageData.Items.Add(element);
            }

            // This is a WMS 1.1.0 request, so the bbox is in longitude-first order: minLon,
            // minLat, maxLon, maxLat. Here that is TopLeft.Longitude, BottomRight.Latitude,
            // BottomRight.Longitude, TopLeft.Latitude. The image size matches the map control.
            string dataUrl = $"{GeoServerUrl}/geoserver/Layer/wms?service=WMS&version=1.1.0&Transparent=True&request=GetMap&layers=Layer:{TargetLayerName}&styles=&bbox={_currentViewPort.TopLeft.Longitude},{_currentViewPort.BottomRight.Latitude},{_currentViewPort.BottomRight.Longitude},{_currentViewPort.TopLeft.Latitude}&width={(int)Map.ActualWidth}&height={(int)Math.Floor(Map.ActualHeight)}&srs=EPSG:4326&format=image/png";

            // With no item checked, the IS NULL filter requests only features whose filter
            // attribute is null, instead of sending no filter and drawing every feature.
            if (DataLayerCqlFilter.Length == 0)
                SetThemeLayerImageSource(element, dataUrl + $"&cql_filter={FilterParameter} IS NULL");
            else
                SetThemeLayerImageSource(element, dataUrl + $"&cql_filter={DataLayerCqlFilter}");
        }
        catch (Exception)
        {
        }
    }
    #endregion


    #region [주제도]

    private void UpdateThemeMap()
    {
        try
        {
           
            // Each theme layer is matched to its image element by reference through Tag, so there
            // is at most one element per ThemeLayerInfo.
            foreach (ThemeLayerInfo themeLayer in ThemeLayerInfoList)
            {
                MapCustomElement? obj = ThemeLayerData.Items.Where(c => c.Tag == themeLayer).FirstOrDefault() as MapCustomElement;
                if (themeLayer.IsChecked)
                {
                    #region WMS 불러오기

                    // A new image is requested only inside the layer's inclusive zoom range, for
                    // example a zoom of 12 with a range of 10 to 14. Outside that range, the last
                    // image is kept but hidden by the block below.
                    if (MapZoomLevel <= themeLayer.WmsMaxZoomLevel && MapZoomLevel >= themeLayer.WmsMinZoomLevel)
                    {
                        if (obj is null)
                        {
                            obj = new MapCustomElement();
                            obj.Content = new System.Windows.Controls.Image
                            {
                                Stretch = Stretch.Fill,
                                IsHitTestVisible = false,
                            };
                            obj.Tag = themeLayer;
                            ThemeLayerData.Items.Add(obj);
                        }
                        // This request is WMS 1.3.0, so with EPSG:4326 the bbox lists latitude
                        // first: minLat,minLon,maxLat,maxLon. The layer name is
                        // lower-cased before it is sent.
                        string imageURI = "https://api.vworld.kr/req/wms?key=YOUR_VWORLD_API_KEY&domain=https://play.google.com/store/apps/details?id=example.maps.mobile&pcampaignid=web_share" +
                           $"&service=WMS&version=1.3.0&request=GetMap&layers={themeLayer.WmsName?.ToLower()}&bbox={BoundingBoxBottomRight.Latitude},{BoundingBoxTopLeft.Longitude},{BoundingBoxTopLeft.Latitude},{BoundingBoxBottomRight.Longitude}&width={(int)Map.ActualWidth}&height={(int)Math.Floor(Map.ActualHeight)}&format=image/png&crs=EPSG:4326";

                        SetThemeLayerImageSource(obj, imageURI);

                    }
                  
                    // Visibility follows the same inclusive zoom test, so an image loaded at a
                    // valid zoom disappears when zooming out of range and comes back when
                    // returning to it.
                    if (obj is not null)
                    {
                        if (MapZoomLevel <= themeLayer.WmsMaxZoomLevel && MapZoomLevel >= themeLayer.WmsMinZoomLevel)
                        {
                            obj.Visible = true;
                        }
                        else
                        {
                            obj.Visible = false;
                        }
                    }

                    #endregion
                }
                else
                {
                    // An unchecked layer loses both its element and its client entry, so the next
                    // check builds a new element from scratch.
                    if (obj is not null)
                    {
                        imageSourceRequestDict.Remove(obj);
                        ThemeLayerData.Items.Remove(obj);
                    }

                    // The layer is also removed from the active list, so that list only keeps
                    // layers that are still checked.
                    if (ActiveThemeMapList.Contains(themeLayer))
                        ActiveThemeMapList.Remove(themeLayer);
                }
            }
        }
        catch (Exception ex)
        {
            LanvoRix.LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
        }
    }

    /// <summary>
    /// Because this is async void, callers cannot await it or see its errors. Every failure is
    /// caught and logged here, and the element keeps its previous image.
    /// </summary>
    private async void SetThemeLayerImageSource(MapCustomElement element, string url)
    {
        try
        {

            // Disposing the earlier client for the same element cancels its pending request, so an
            // older response does not overwrite a newer one. The cancelled call ends in one of the
            // catch blocks.
            if (imageSourceRequestDict.ContainsKey(element))
            {
                imageSourceRequestDict[element].Dispose();
                imageSourceRequestDict.Remove(element);
            }

            // Each element gets its own client, which stays in the dictionary until the next
            // request for that element or until the element is removed.
            imageSourceRequestDict.Add(element, new HttpClient());

            // The URL must be absolute; a relative string throws before any request is sent.
            using (HttpResponseMessage response = await imageSourceRequestDict[element].GetAsync(new Uri(url, UriKind.Absolute)))
            {
                if (response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    byte[] imageByte = await response.Content.ReadAsByteArrayAsync();

                    // Only elements whose content is an Image are updated. The image is sized to
                    // the map and placed at BoundingBoxTopLeft, so it covers the current view.
                    if (element.Content is System.Windows.Controls.Image image)
                    {
                        image.Width = MapActualWidth;
                        image.Height = MapActualHeight;
                        image.Source = UtilUI.MakeBitmapImageFromByteArray(imageByte);

                        element.Location = BoundingBoxTopLeft;
                    }
                }
                else
                    LanvoRix.LogUtil.AddLog($"{response.ReasonPhrase}", LogType.ERROR, LogSrcType.PC);
            }
        }
        catch (HttpRequestException ex)
        {
            LanvoRix.LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
        }
        catch (TimeoutException ex)
        {
            LanvoRix.LogUtil.AddLog($"Time Out!\r\n{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
        }
        catch (TaskCanceledException ex)
        {
            LanvoRix.LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
        }
        catch (Exception ex)
        {
            LanvoRix.LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
        }
    }

    private async void ThemeMapLegendChange(ThemeLayerInfo item)
    {
        // The old legend image is cleared first, so it is not shown while the new one is loading.
        ThemeMapLegendImage = null;
        string url = $"https://apis.vworld.kr/legendImage.do?layer={item.WmsName}&style={item.StyleName}&apiKey=YOUR_VWORLD_API_KEY&domain=https://play.google.com/store/apps/details?id=example.maps.mobile&pcampaignid=web_share&image=png&output=image&select=";

        ThemeMapLegendImage = await LoadImage(url);
    }

    public async Task<BitmapImage?> LoadImage(string url)
    {
        try
        {
            // Blank URLs, a null stream and any failure all return null, so callers only need to
            // check for null.
            if (string.IsNullOrWhiteSpace(url)) return null;

            // The response stream becomes the bitmap's StreamSource, and the bitmap is built from
            // it when EndInit is called.
            Stream? st = await _httpClient.GetStreamAsync(url);

            if (st != null)
            {

                BitmapImage img = new BitmapImage();
                img.BeginInit();
                img.StreamSource = st;
                img.EndInit();

                return img;
            }

            return null;
        }
        catch (Exception ex)
        {
            LanvoRix.LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
            return null;
        }
    }

    private void PushPin_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
        if (sender is MapPushpin pin)
        {
            // A clicked pushpin is set to the Busy state, and its location and state are written
            // to the info log.
            pin.State = MapPushpinState.Busy;
            CoordPoint point = pin.Location;

            LanvoRix.LogUtil.AddLog($"pushPin Loc = {point.ToString()} / State= {pin.State} / IsHighlighted= {pin.IsHighlighted}", LogType.INFO, LogSrcType.PC);
        }
    }

    #endregion

}
