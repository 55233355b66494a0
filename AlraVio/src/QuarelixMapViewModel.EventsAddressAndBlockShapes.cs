/*
 * Extends the map view model with outward events, reverse address lookup, a single marker for a
 * searched point, a layer of block outlines and the base map setup. Address lookup sends a
 * coordinate to the VWorld address service over the shared HttpClient and turns the JSON reply
 * into a pair of road-style and parcel-style text. Block outlines come from a KML adapter that
 * LoadGIS feeds from a downloaded URL. Its ShapesLoaded handler fills ShapeDict, keyed by the
 * attribute that GetBlockNameByBlockCode names. BlockShapeViewInit and SelectedChangeShapeBlock
 * then show, hide, recolour and centre on entries of that dictionary. They can run before the
 * shapes arrive, because the load handler reapplies the stored selection.
 */
using LanvoRix;
using FensaTia;
using DorleZo;
using DevExpress.Map;
using DevExpress.Xpf.Map;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace AlraVio;

public partial class QuarelixMapViewModel : MapBaseViewModel
{
    #region 이벤트출력

    public event EventHandler<ViewportChangedEventArgs> MapMoved;

    /// <summary>
    /// Each On... method raises its event with this view model as sender. The null-conditional call
    /// makes raising with no subscribers a no-op, and subclasses can override these methods to
    /// intercept.
    /// </summary>
    protected virtual void OnMapMoved(ViewportChangedEventArgs args)
    {
        MapMoved?.Invoke(this, args);
    }

    public event EventHandler<LatLonChangedEventArgs> MapClickPointChanged;

    protected virtual void OnMapClickPointChanged(LatLonChangedEventArgs args)
    {
        MapClickPointChanged?.Invoke(this, args);
    }

    public event EventHandler<MapItemSelectionChangedEventArgs> MapItemSelectionChanged;

    protected virtual void OnMapItemSelectionChanged(MapItemSelectionChangedEventArgs args)
    {
        // The selection count is logged before handlers run, so the log records every change even
        // when nobody is subscribed.
        LogUtil.AddLog("OnMapItemSelectionChanged //// SelectionCount " + args.Selection.Count, LogType.INFO);
        MapItemSelectionChanged?.Invoke(this, args);
    }

    public event EventHandler<SuyonggaMapDotSelectionChangedEventArgs> SuyonggaMapDotSelectionChanged;

    protected virtual void OnSuyonggaMapDotSelectionChanged(SuyonggaMapDotSelectionChangedEventArgs args)
    {
        SuyonggaMapDotSelectionChanged?.Invoke(this, args);
    }

    public event EventHandler<MapViewportItemDisplayChangedEventArgs> MapViewportItemDisplayChanged;

    protected virtual void OnMapViewportItemDisplayChanged(MapViewportItemDisplayChangedEventArgs args)
    {
        MapViewportItemDisplayChanged?.Invoke(this, args);
    }

    public event EventHandler<InstallProgressMarkerFilterChangedEventArgs> InstallProgressMarkerFilterChanged;

    protected virtual void OnInstallProgressMarkerFilterChanged(InstallProgressMarkerFilterChangedEventArgs args)
    {
        InstallProgressMarkerFilterChanged?.Invoke(this, args);
    }
    #endregion

    #region 주소검색 결과

    /// <summary>
    /// Vworld WebService에서 주소 정보 호출
    /// </summary>
    /// <param name="lat">위도</param>
    /// <param name="lon">경도</param>
    /// <returns></returns>
    private async Task<(string, string)> AddressResult(double lat, double lon)
    {
        // Returns (road-style text, parcel text). Any thrown exception ends in the catch and
        // yields ("-", "-"), including a network failure, unparsable JSON or indexing into an
        // empty result array. A non-OK status gives the same pair, while missing JSON properties
        // give nulls.
        try
        {
            var requestUrl = string.Empty;
            // Each map type and provider sends the same https query; it takes the point as longitude
            // first, then latitude, in EPSG:4326.
            if (MapStyle == MapType.SATELLITE)
            {
                requestUrl = $@"https://api.vworld.kr/req/address?service=address&version=2.0&request=getaddress&key=YOUR_VWORLD_API_KEY&format=json&point={lon},{lat}&crs=epsg:4326&type=both&zipcode=true&simple=True";
            }
            else if (MapProviderType == MapProviderType.VWORLD)
            {
                requestUrl = $@"https://api.vworld.kr/req/address?service=address&version=2.0&request=getaddress&key=YOUR_VWORLD_API_KEY&format=json&point={lon},{lat}&crs=epsg:4326&type=both&zipcode=true&simple=True";
            }
            else
            {
                requestUrl = $@"https://api.vworld.kr/req/address?service=address&version=2.0&request=getaddress&key=YOUR_VWORLD_API_KEY&format=json&point={lon},{lat}&crs=epsg:4326&type=both&zipcode=true&simple=True";
            }
            string roadAddrName = string.Empty;
            string addrName = string.Empty;
            // The response is disposed at the end of this block; the two strings outlive it
            // because they are declared outside.
            using (HttpResponseMessage response = await _httpClient.GetAsync(new Uri(requestUrl)))
            {
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    string data = await response.Content.ReadAsStringAsync();
                    var json = JsonNode.Parse(data);

                    using (JsonDocument document = JsonDocument.Parse(data))
                    {
                        JsonElement root = document.RootElement;

                        // "response" → "result" 접근
                        if (root.TryGetProperty("response", out JsonElement responseElement) &&
                            responseElement.TryGetProperty("result", out JsonElement resultArray))
                        {
                            // "result"는 배열이어야 함
                            if (resultArray.ValueKind == JsonValueKind.Array)
                            {
                                // The first entry's text becomes addrName. An empty array makes
                                // this index throw, which lands in the catch and returns ("-",
                                // "-").
                                JsonElement idxZero = resultArray[0]; // "{}"
                                if (idxZero.TryGetProperty("text", out JsonElement textZero))
                                {
                                    addrName = textZero.GetString();
                                    // The second entry's structure is used only when exactly two
                                    // entries come back. With one or three entries, roadAddrName
                                    // stays empty and the method returns ("", addrName).
                                    if (resultArray.GetArrayLength() == 2)
                                    {
                                        JsonElement idxOne = resultArray[1]; // "{}"
                                        if (idxOne.TryGetProperty("structure", out JsonElement structureOne))
                                        {
                                            // The parts are joined with single spaces in the fixed
                                            // order level1, level2, level4L, level5, detail,
                                            // skipping absent ones. For example, level1 "A",
                                            // level2 "B" and detail "7" give "A B 7". When level1
                                            // is absent the string starts with a space, as in " B
                                            // 7".
                                            if (structureOne.TryGetProperty("level1", out JsonElement levelOne))
                                            {
                                                roadAddrName = levelOne.GetString();
                                            }
                                            if (structureOne.TryGetProperty("level2", out JsonElement levelTwo))
                                            {
                                                roadAddrName += " ";
                                                roadAddrName += levelTwo.GetString();
                                            }
                                            if (structureOne.TryGetProperty("level4L", out JsonElement level4L))
                                            {
                                                roadAddrName += " ";
                                                roadAddrName += level4L.GetString();
                                            }
                                            if (structureOne.TryGetProperty("level5", out JsonElement levelFive))
                                            {
                                                roadAddrName += " ";
                                                roadAddrName += levelFive.GetString();
                                            }
                                            if (structureOne.TryGetProperty("detail", out JsonElement detail))
                                            {
                                                roadAddrName += " ";
                                                roadAddrName += detail.GetString();
                                            }
                                        }
                                        else
                                        {
                                            LogUtil.AddLog($"structure element not exists");
                                            // A second entry without structure still returns the
                                            // parcel text found in the first entry, with null for
                                            // the road part.
                                            return (null, addrName);
                                        }
                                    }
                                }
                                else
                                {
                                    LogUtil.AddLog($"text element not exists");
                                    return (null, null);
                                }
                            }
                            else
                            {
                                LogUtil.AddLog($"result element type mismatch! Not Array! real type = {resultArray.ValueKind}");
                                return (null, null);
                            }
                        }
                        else
                        {
                            return (null, null);
                        }
                    }
                }
                else
                {
                    LogUtil.AddLog(response.ReasonPhrase ?? "");
                    // A non-OK status returns dashes rather than nulls, so callers see the same
                    // value as for an exception.
                    return ("-", "-");
                }
            }

            return (roadAddrName, addrName);
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            // LogStr is set here but no dialog is raised, unlike the marker and layer methods
            // below.
            LogStr = AlraVio.Localization.Res.map_GetAddrsyviZaFailed + "\r\n" + ex.Message;
            return ("-", "-");
        }
    }

    /// <summary>
    /// 입력좌표에 마커 추가
    /// </summary>
    /// <param name="lat"> 위도 </param>
    /// <param name="lon"> 경도 </param>
    public void LocationAddMarker(double lat, double lon)
    {
        try
        {
            GeoPoint pt = new GeoPoint
            {
                Latitude = lat,
                Longitude = lon,
            };

            // Passing true clears any earlier marker first, so the layer holds only the most
            // recent searched point; the layer itself is created on the first call.
            AddressSearchResultLayerInit(true);

            var customMapElement = new MapCustomElement();
            // The negative margin shifts the image 18.5 units left and 35 up from the location, so
            // a point other than the image's top-left corner sits on the coordinate.
            customMapElement.Content = new Image()
            {
                Margin = new Thickness(-18.5, -35, 0, 0),
                Source = _resourceDictionary["AddressResultPointMarkerImage"] as BitmapImage
            };
            customMapElement.Location = pt;
            // The null-conditional add does nothing if layer creation failed inside
            // AddressSearchResultLayerInit, whose own catch has already alerted the user.
            AddressSearchResultLayerData?.Items.Add(customMapElement);
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            LogStr = AlraVio.Localization.Res.map_GetAltitudeInfoFailed + "\r\n" + ex.Message;
            DialogManager.Alert(this.Overlay, LogStr);
        }
    }

    /// <summary>
    /// 좌표검색 결과 레이어 초기화
    /// </summary>
    /// <param name="isClear">non: isClear : Clear All</param>
    private void AddressSearchResultLayerInit(bool isClear)
    {
        try
        {
            // The layer and its storage are built once and then reused, so later calls only clear.
            // The Contains check keeps the layer from being added to Map twice.
            if (AddressSearchResultLayer == null)
            {
                AddressSearchResultLayerData = new MapItemStorage();

                AddressSearchResultLayer = new VectorLayer
                {
                    Data = AddressSearchResultLayerData
                };
                if (Map.Layers.Contains(AddressSearchResultLayer) == false)
                    Map.Layers.Add(AddressSearchResultLayer);
            }

            // With isClear false, existing items stay in place and callers can keep adding
            // markers.
            if (isClear)
                AddressSearchResultLayerData?.Items.Clear();
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            LogStr = AlraVio.Localization.Res.map_GetAltitudeInfoFailed + "\r\n" + ex.Message;
            DialogManager.Alert(this.Overlay, LogStr);
        }
    }
    #endregion 주소검색 결과

    #region Inner Block Change

    /// <summary>
    /// One Block 시각화 레이어
    /// </summary>
    /// <returns></returns>
    public async Task BlockShapeInit()
    {
        try
        {
            // Once BlockSpreadLayer exists this method does nothing, so the KML download and the
            // ShapesLoaded wiring happen at most once per view model.
            if (BlockSpreadLayer == null)
            {
                QuarelixMapKmlDataAdapter shapeAdapter = new QuarelixMapKmlDataAdapter();
                // The handler is attached before LoadGIS runs, so the shapes parsed from the
                // stream reach KmlAdapter_ShapesLoaded and fill ShapeDict.
                shapeAdapter.ShapesLoaded += KmlAdapter_ShapesLoaded;
                BlockSpreadLayer = new VectorLayer();
                BlockSpreadLayer.Data = new MapItemStorage();
                // LoadGIS below recovers the adapter by casting Data, so Data must still be this
                // adapter when the load runs.
                BlockSpreadLayer.Data = shapeAdapter;
                BlockSpreadLayer.Opacity = 0.7;
                Map.Layers.Add(BlockSpreadLayer);

                // The title and tooltip patterns use the same attribute name as the ShapeDict key
                // in the load handler, so all three follow ServerCD.
                BlockSpreadLayer.ShapeTitleOptions = new ShapeTitleOptions()
                {
                    Pattern = "{}{" + GetBlockNameByBlockCode() +"}",
                    VisibilityMode = DevExpress.Xpf.Map.VisibilityMode.Visible,
                    Template = (DataTemplate)_resourceDictionary["ShapeTileTemplete"],
                };
                BlockSpreadLayer.ToolTipEnabled = false;
                BlockSpreadLayer.ToolTipPattern = "{"+GetBlockNameByBlockCode()+"}";
                // LoadGIS handles its own errors, so a failed download leaves the layer empty
                // without reaching this catch.
                await LoadGIS(BlockSpreadLayer.Data as QuarelixMapKmlDataAdapter, SmallBlockWFSUrl);
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            LogStr = AlraVio.Localization.Res.map_GetAltitudeInfoFailed + "\r\n" + ex.Message;
            DialogManager.Alert(this.Overlay, LogStr);
        }
    }

    private void KmlAdapter_ShapesLoaded(object sender, ShapesLoadedEventArgs e)
    {
        try
        {
            // Each MapPath is keyed by its block-name attribute. Only the first path for a name
            // enters ShapeDict and gets the translucent blue fill (alpha 50 of 255). Every path,
            // duplicates included, starts hidden; shapes that are not paths are left untouched.
            foreach (var item in e.Shapes)
            {
                MapPath mapPath = item as MapPath;
                if (mapPath is not null)
                {
                    var name = item.Attributes[GetBlockNameByBlockCode()].Value?.ToString();
                    if(ShapeDict.ContainsKey(name) == false)
                    {
                        ShapeDict.Add(name, mapPath);
                        mapPath.Fill = new SolidColorBrush(Color.FromArgb(50, 0, 0, 255));
                    }
                    item.Visible = false;
                }
            }
            // A non-empty SelectedShapeBlockName is a selection recorded earlier, and it is
            // applied now. Only the blocks in the stored InValidShapeBlocks list become visible,
            // and the selected block is centred and filled red at 0.8 opacity.
            if(string.IsNullOrEmpty(SelectedShapeBlockName) == false)
            {
                ShapeDict.Select(c=>c.Value).ForEach(c => c.Visible = false);
                foreach(var item in InValidShapeBlocks)
                {
                    if(ShapeDict.TryGetValue(item, out var value))
                    {
                        value.Visible = true;
                    }
                }
                if( ShapeDict.TryGetValue(SelectedShapeBlockName, out var selectedValue))
                {
                    this.Map.CenterPoint = selectedValue.GetCenter();
                    selectedValue.Fill = new SolidColorBrush(Colors.Red) { Opacity = 0.8 };
                }

            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
        }
    }

    public void BlockShapeViewInit(List<string> list)
    {
        try
        {
            // While no shapes are loaded, the list is stored so KmlAdapter_ShapesLoaded can apply
            // it later, and its first entry becomes the selected block. Once ShapeDict has
            // entries, the stored list is left unchanged.
            if (ShapeDict.Count == 0 && list.Count != 0)
            {
                InValidShapeBlocks = list;
                SelectedShapeBlockName = list.First();
            }

            // Listed names become visible and all other shapes are hidden; names in the list with
            // no matching shape are ignored.
            foreach(var item in ShapeDict)
            {
                if (list.Contains(item.Key))
                {
                    item.Value.Visible = true;
                    continue;
                }
                item.Value.Visible = false;
            }
            // An empty list makes First throw InvalidOperationException, which the catch logs
            // after visibility has already been updated, so every shape ends up hidden.
            if (ShapeDict.TryGetValue(list.First(), out var value))
            {
                this.Map.CenterPoint = value.GetCenter();

                value.Fill = new SolidColorBrush(Colors.Red) { Opacity = 0.8 };
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
        }
    }

    public void SelectedChangeShapeBlock(string block)
    {
        try
        {
            // The name is stored even when no shape matches, so a later shape load can still
            // highlight it.
            SelectedShapeBlockName = block;
            // Every shape is reset to the translucent blue fill first, so at most one block is red
            // when this call returns.
            ShapeDict.Select(c => c.Value).ForEach(c => c.Fill = new SolidColorBrush(Color.FromArgb(50, 0, 0, 255)));

            if (ShapeDict.TryGetValue(block, out var selectedValue))
            {
                this.Map.CenterPoint = selectedValue.GetCenter();
                selectedValue.Fill = new SolidColorBrush(Colors.Red) { Opacity = 0.8 };
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
        }
    }

    #endregion

    /// <summary>
    /// The body is fetched as a string, re-encoded as UTF-8 bytes and handed to the adapter as a
    /// stream. Loading happens inside the using block so the stream is still open. Errors are only
    /// written to the console and not rethrown, so callers cannot tell a failed load from an empty
    /// one.
    /// </summary>
    public async Task LoadGIS(KmlFileDataAdapter adapter, string url)
    {
        try
        {
            // HttpClient를 사용하여 URL에서 데이터를 가져옴
            string content = await _httpClient.GetStringAsync(url);

            // 가져온 데이터를 Stream으로 변환
            using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(content)))
            {
                // 맵의 adapter에 Stream을 로드
                adapter.LoadFromStream(stream);
            }
        }
        catch (HttpRequestException httpRequestException)
        {
            Console.WriteLine("HTTP 오류: " + httpRequestException.Message);
        }
        catch (Exception ex)
        {
            Console.WriteLine("오류 발생: " + ex.Message);
        }
    }

    /// <summary>
    /// Returns "PLANDST" unless ServerCD casts to 920, in which case it returns "BLOCK_NAME". The
    /// result names the shape attribute used as the ShapeDict key, title and tooltip, so it must
    /// match the attributes in the served KML.
    /// </summary>
    public string GetBlockNameByBlockCode()
    {
        string attributeName = "PLANDST";
        if ((int)ServerCD == 920)
        {
            attributeName = "BLOCK_NAME";
        }
        return attributeName;
    }

    /// <summary>
    /// Returns true whenever no exception occurs, whatever storage or draw type is passed; it
    /// returns false only after logging an exception.
    /// </summary>
    private bool OnContextMenuSetting(MapItemStorage targetLayerStorage, bool isDrawingItem = true, DrawItemType drawType = default)
    {
        try
        {
            if(isDrawingItem && targetLayerStorage == DrawingLayerData)
            {
                switch (DrawingItemType)
                {
                    case DrawItemType.POLYLINE:
                        {
                            var selectedLine = SelectedDrawingItem as MapLine;
                        }
                        break;
                    default:
                        break;
                }
            }

            return true;
        }
        catch(Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}");
            return false;
        }
    }

    /// <summary>
    /// Forces satellite style and zoom 15 within a fixed 8–22 range, then builds a fresh tile
    /// provider from MapUrl.
    /// </summary>
    private void SetMapStyle()
    {
        MapStyle = LanvoRix.MapType.SATELLITE;
        MapZoomLevel = 15;

        // A zero X or Y is treated as an unset centre and replaced by the site centre. For
        // example, a centre at (127.0, 0) is replaced as well.
        if (MapCenterPoint.GetX() == 0 || MapCenterPoint.GetY() == 0)
        {
            MapCenterPoint = SiteMapCenterPoint;
        }
        MapMinZoomLevel = 8;
        MapMaxZoomLevel = 22;
        QuarelixMapTileSource mapSource = new QuarelixMapTileSource()
        {
            UrlTemplate = MapUrl,
        };

        MainImageLayerDataPrivider = new QuarelixMapDataProvider();
        MainImageLayerDataPrivider.SetTileSource(mapSource);

        // The legend type selects which layers are rebuilt. The Suyongga info layer is initialised
        // before the shared layers are cleared, and the work-board updates run after the three
        // layers are cleared.
        if (Maplayerlegenttype == DorleZo.MapLayerLegendType.SUYONGGA_INFO)
        {
            SuyonggaLayerInit();
        }
        // Context-menu, drawing and topography items are dropped on every style reset, whatever
        // the legend type.
        ContextMenuLayerData?.Items.Clear();
        DrawingLayerData?.Items.Clear();
        TopographysectionLayerData?.Items.Clear();

        if (Maplayerlegenttype == DorleZo.MapLayerLegendType.METERUNIT_WORK_BOARD)
        {
            UpdateDataMap();
        }
        else if (Maplayerlegenttype == DorleZo.MapLayerLegendType.REMOTEUNIT_WORK_BOARD)
        {
            SpreadLayerUpdate();
        }
    }
}
