/*
 * Drives the map's command handlers and keeps a filtered WMS image overlay in step with the view.
 * Mouse-down converts the click to map coordinates, records it, latches the left Shift key,
 * appends vertices while drawing and raises the click event, sometimes with an address lookup.
 * Mouse-up and zoom changes then refresh the theme layer and the "Spread" overlay and, depending
 * on Maplayerlegenttype, grow or clear the customer-dot selection or refresh the data map.
 * _isShiftDown is shared between mouse-down and mouse-up, and SelectedCustomList accumulates dots
 * until the layer's own selection is empty. Zoom changes and lost mouse capture push the view to
 * an embedded 3D WebView2 page through script calls; every Can… method returns true, and each
 * handler logs exceptions instead of rethrowing.
 */
using LanvoRix;
using DorleZo;
using DevExpress.Map;
using DevExpress.Xpf.Map;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Web.WebView2.Wpf;
using Microsoft.Xaml.Behaviors;

namespace AlraVio
{
    public partial class QuarelixMapViewModel : MapBaseViewModel
    {
        /// <summary>
        /// Rebuilds the WMS request for the current extent and applies it to a single image element
        /// in SpreadLayerData, or empties that layer when no legend item is selected. The mouse-up
        /// and zoom handlers call it, so the overlay is re-requested after each left-button release
        /// and zoom change.
        /// </summary>
        public void SpreadLayerUpdate()
        {
            try
            {
                // Without both corners there is no extent to put in the request, so nothing is
                // changed, not even the existing overlay.
                if (BoundingBoxBottomRight == null || BoundingBoxTopLeft == null)
                {
                    return;
                }
                string url = WmsUrl;
                // WmsUrl is used as a composite format string: {0} gets the layer name, {1} to {4}
                // get left longitude, bottom latitude, right longitude and top latitude, and {5}
                // and {6} get the map's pixel width and height. Width is truncated by the cast and
                // height floored, which give the same integer for positive sizes.
                string wmsUrlWithBbox = string.Format(url, TargetLayerName, BoundingBoxTopLeft.Longitude, BoundingBoxBottomRight.Latitude, BoundingBoxBottomRight.Longitude, BoundingBoxTopLeft.Latitude, (int)Map.ActualWidth, (int)Math.Floor(Map.ActualHeight));
                // A null LegendItems makes this comparison false, so a missing list is treated
                // like an empty selection and clears the layer.
                if (LegendItems?.Where(c => c.IsSelected).Count() > 0)
                {
                    // Only one overlay element is kept: the first item tagged "Spread" is reused,
                    // and a new one with a stretched, non-hit-testable Image is created only when
                    // none exists, so repeated updates replace the picture instead of stacking
                    // elements, and clicks pass through it to the map.
                    var Spread = SpreadLayerData.Items.Where(c => c.Tag.ToString() == "Spread").FirstOrDefault() as MapCustomElement;
                    if (Spread == null)
                    {
                        Spread = new MapCustomElement() { Content = new Image() { Stretch = Stretch.Fill, IsHitTestVisible = false } };
                        Spread.Tag = "Spread";
                        SpreadLayerData.Items.Add(Spread);
                    }
                    // IsLegendItemCheck is raised while the filter and request are built and
                    // lowered again after the if/else, on both the filled and the cleared path.
                    IsLegendItemCheck = true;
                    string filterParameter = string.Empty;
                    foreach (var item in LegendItems)
                    {
                        if (item.IsSelected)
                        {
                            // The filter holds one condition per selected item. For PROJECT_TARGET
                            // a value of 0 becomes IS NULL and any other value becomes > 0; with
                            // FilterParameter "F" and selected values 0 and 5 the result is "F IS
                            // NULL or F > 0 ", the last term keeping a trailing space.
                            if (Maplayerlegenttype == MapLayerLegendType.PROJECT_TARGET)
                            {
                                var astr = item.ItemValue == 0 ? "IS NULL" : "> 0";
                                // Each selected item is compared with the last selected one so
                                // that only the final term is written without the trailing " or ".
                                if (LegendItems.Where(c => c.IsSelected).Last() != item)
                                {
                                    filterParameter += $"{FilterParameter} {astr} or ";
                                }
                                else
                                {
                                    filterParameter += $"{FilterParameter} {astr} ";
                                }
                            }
                            else
                            {
                                // Other legend types test equality; selected values 1 and 3
                                // produce "F=1 or F=3".
                                if (LegendItems.Where(c => c.IsSelected).Last() != item)
                                {
                                    filterParameter += $"{FilterParameter}={item.ItemValue} or ";
                                }
                                else
                                {
                                    filterParameter += $"{FilterParameter}={item.ItemValue}";
                                }
                            }
                        }
                    }
                    // Url
                    LogUtil.AddLog($"{wmsUrlWithBbox}&CQL_FILTER={string.Format("{0}", filterParameter)}");
                    // The filter is appended as the CQL_FILTER query parameter, and the same URL
                    // that was just logged is passed with the reused element to
                    // SetThemeLayerImageSource.
                    SetThemeLayerImageSource(Spread, $"{wmsUrlWithBbox}&CQL_FILTER={string.Format("{0}", filterParameter)}");
                }
                else
                {
                    // With no selection the whole layer is emptied, the "Spread" element included,
                    // so the next selection creates a fresh one.
                    SpreadLayerData?.Items.Clear();
                }
                IsLegendItemCheck = false;
            }
            catch (Exception ex)
            {
                LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";

                LogUtil.AddLog(LogStr);
            }
        }

        /// <summary>
        /// Only stores the legend type; nothing is redrawn here, and the value takes effect in the
        /// next SpreadLayerUpdate, mouse-up or zoom handling.
        /// </summary>
        public void LayerLegendTypeChange(MapLayerLegendType type)
        {
            Maplayerlegenttype = type;
        }

        /// <summary>아이템선택 이벤트 조건</summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanChangeDisplayItems(IEnumerable<SelectableItemViewModel<object>> obj)
        {
            // Always allows the display-item change; nothing is blocked here.
            return true;
        }

        // OnChangeDisplayItems(IEnumerable<...>): the copy built is in QuarelixMapViewModel.MarkersAndCommandHandlers.cs (fills LegendItems, which SpreadLayerUpdate reads)

        // OnChangeDisplayItems(object): the copy built is in QuarelixMapViewModel.MarkersAndCommandHandlers.cs

        /// <summary>지도 부드럽게 이동 조건</summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanMapMove((double lat, double lon) obj)
        {
            // Always permits the move, so the guard in OnMapMove never returns early.
            return true;
        }

        /// <summary>지도 부드럽게 이동 이벤트</summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private void OnMapMove((double lat, double lon) obj)
        {
            try
            {
                if (!CanMapMove(obj)) { return; }

                LogUtil.AddLog($"위경도 좌표 이동 obj={obj}", LogType.DEBUG);
                IsBusy = true;

                // The center is replaced only when its X or Y is exactly 0; when both are non-zero
                // the call logs and toggles IsBusy but leaves the view where it is.
                if (MapCenterPoint.GetX() == 0 || MapCenterPoint.GetY() == 0)
                {
                    // GeoPoint takes latitude first, matching the tuple order (lat, lon).
                    MapCenterPoint = new GeoPoint(obj.lat, obj.lon);
                }

                IsBusy = false;
            }
            catch (Exception ex)
            {
                IsBusy = false;

                LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";

                LogUtil.AddLog(LogStr);
            }
        }




        /// <summary>지도 부드럽게 이동(화면 좌표) 조건</summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanMapMoveScreen((double x, double y) obj)
        {
            // Always permits the screen-coordinate move.
            return true;
        }

        /// <summary>지도 부드럽게 이동(화면 좌표) 이벤트</summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private void OnMapMoveScreen((double x, double y) obj)
        {
            try
            {
                if (!CanMapMoveScreen(obj)) { return; }

                LogUtil.AddLog($"화면 좌표 이동 obj={obj}", LogType.DEBUG);
                IsBusy = true;

                Point screenPoint = new(obj.x, obj.y);
                // The tuple is read as a pixel position inside the map control and converted with
                // the map's own projection, so the map centers on whatever lies under that pixel;
                // passing half of ActualWidth and ActualHeight leaves the center essentially
                // unchanged.
                CoordPoint mapCoord = Map.ScreenPointToCoordPoint(screenPoint);

                MapCenterPoint = mapCoord;
                IsBusy = false;
            }
            catch (Exception ex)
            {
                IsBusy = false;

                LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";

                LogUtil.AddLog(LogStr);
            }
        }



        /// <summary>수용가 조회 목록 표시 이벤트 조건</summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanSuyonggaDisplayItemsChange(IEnumerable<SuyonggaMapDot> obj)
        {
            // Always permits replacing the displayed customer dots.
            return true;
        }

        /// <summary>수용가 조회 목록 표시 이벤트</summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public void OnSuyonggaDisplayItemsChange(IEnumerable<SuyonggaMapDot> obj)
        {
            try
            {
                if (!CanSuyonggaDisplayItemsChange(obj)) { return; }

                LogUtil.AddLog($"수용가 조회목록 화면표시 obj={obj}", LogType.DEBUG);

                IsBusy = true;

                // The layer's items are replaced wholesale by the given sequence; if
                // _suyonggaLayerData is null both calls are skipped. SelectedCustomList is not
                // touched here.
                _suyonggaLayerData?.Items.Clear();
                _suyonggaLayerData?.Items.AddRange(obj);

                IsBusy = false;
            }
            catch (Exception ex)
            {
                IsBusy = false;

                LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";

                LogUtil.AddLog(LogStr);
            }
        }


        /// <summary>지도 클릭 조건</summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanMapMouseLeftButtonDown(object obj)
        {
            // Always permits handling the left click.
            return true;
        }

        /// <summary>지도 클릭 이벤트</summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private async void OnMapMouseLeftButtonDown(object obj)
        {
            try
            {
                if (!CanMapMouseLeftButtonDown(obj)) { return; }

                LogUtil.AddLog($"마우스 클릭: obj={obj}", LogType.DEBUG);

                if (obj is MouseButtonEventArgs mouseArgs)
                {
                    // Marking the routed event handled stops it from reaching handlers further
                    // along the route that do not ask for handled events.
                    mouseArgs.Handled = true;

                    Point position = mouseArgs.GetPosition(Map);

                    CoordPoint mapPoint = Map.ScreenPointToCoordPoint(position);

                    // The map's Y is latitude and X is longitude; this pairing is carried into the
                    // click event.
                    double lat = mapPoint.GetY();
                    double lon = mapPoint.GetX();

                    LogUtil.AddLog($"Map Click Point={position}/mapPoint={mapPoint}/Source={mouseArgs.Source}", LogType.DEBUG);

                    MouseClickPoint = position;

                    // Shift is latched on the press rather than read on release, so the mouse-up
                    // handler still selects dots when Shift is let go before the button. Only the
                    // left Shift key is checked, and the flag stays set until the mouse-up handler
                    // clears it.
                    if (Keyboard.IsKeyDown(Key.LeftShift))
                    {
                        _isShiftDown = true;
                    }

                    #region 지도 영역 지정

                    // In drawing mode each click adds one vertex: LINE and POLYGON create their
                    // shape on the first click, add it to DrawingLayerData once, then append the
                    // clicked point; POLYLINE and ELLIPSE add nothing.
                    if (IsDrawingMode)
                    {
                        switch (DrawingItemType)
                        {
                            case DrawItemType.LINE:
                                if (DrawingPolyLine == null)
                                {
                                    DrawingPolyLine = new MapPolyline();
                                    DrawingLayerData.Items.Add(DrawingPolyLine);
                                }

                                DrawingPolyLine.Points.Add(mapPoint);
                                break;
                            case DrawItemType.POLYLINE:
                                break;
                            case DrawItemType.POLYGON:
                                if (DrawingPolygon == null)
                                {
                                    DrawingPolygon = new MapPolygon();
                                    DrawingLayerData.Items.Add(DrawingPolygon);
                                }

                                DrawingPolygon.Points.Add(mapPoint);
                                break;
                            case DrawItemType.ELLIPSE:
                                break;
                        }
                    }

                    #endregion

                    // For CustomType1 the handler awaits AddressResult, passes both parts of its
                    // result along with the coordinates, then drops a marker at the spot; because
                    // the method is async void, further clicks can be handled before this await
                    // completes.
                    if (MapBase == MapBaseFunction.CustomType1)
                    {
                        var result = await AddressResult(lat, lon);

                        OnMapClickPointChanged(new LatLonChangedEventArgs(lat, lon, result.Item1, result.Item2));
                        LocationAddMarker(lat, lon);
                    }
                    else
                    {
                        // Other map bases raise the event with coordinates only, with no lookup or
                        // marker.
                        OnMapClickPointChanged(new LatLonChangedEventArgs(lat, lon));
                    }
                }
            }
            catch (Exception ex)
            {
                LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";

                LogUtil.AddLog(LogStr);
            }
        }


        /// <summary>지도 클릭 업 조건</summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanMapMouseLeftButtonUp(object obj)
        {
            // Always permits handling the button release.
            return true;
        }

        /// <summary>지도 클릭 업 이벤트</summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private void OnMapMouseLeftButtonUp(object obj)
        {
            try
            {
                if (!CanMapMouseLeftButtonUp(obj)) { return; }

                LogUtil.AddLog($"마우스 클릭업: obj={obj}", LogType.DEBUG);

                IsBusy = true;

                // The theme and spread layers are refreshed before the argument type is checked,
                // so they update even when the release carries no mouse arguments.
                UpdateThemeMap();

                SpreadLayerUpdate();

                if (obj is MouseButtonEventArgs mouseArgs)
                {
                    Point position = mouseArgs.GetPosition(Map);

                    CoordPoint mapPoint = Map.ScreenPointToCoordPoint(position);

                    var lat = mapPoint.GetY();
                    var lon = mapPoint.GetX();

                    LogUtil.AddLog($"Map Click Point={position}/mapPoint={mapPoint}/Source={mouseArgs.Source}", LogType.DEBUG);

                    #region 지상 우수관로 라인 그리기

                    TopographysectionLineDraw(mapPoint);

                    #endregion

                    // Selection runs when Shift was latched on the press or left Ctrl is held now;
                    // the latch is cleared here so a later plain click does not select.
                    if (_isShiftDown || Keyboard.IsKeyDown(Key.LeftCtrl))
                    {
                        if (_isShiftDown) { _isShiftDown = false; }

                        SelectCustomDot();
                    }

                    // In SUYONGGA_INFO mode a release with nothing selected on the customer layer
                    // resets the accumulated selection through SelectCusomDotRefresh.
                    if (Maplayerlegenttype == MapLayerLegendType.SUYONGGA_INFO)
                    {
                        SelectCusomDotRefresh();
                    }

                    // Value 표시 여부
                    if (Maplayerlegenttype == MapLayerLegendType.METERUNIT_WORK_BOARD)
                    {
                        UpdateDataMap();
                    }
                }

                IsBusy = false;
            }
            catch (Exception ex)
            {
                IsBusy = false;

                LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";

                LogUtil.AddLog(LogStr);
            }
        }

        /// <summary>수용가 다각형 선택</summary>
        private void SelectCustomDot()
        {
            try
            {
                // Adds each SuyonggaMapDot currently selected on the customer layer to
                // SelectedCustomList and colors it green; the list grows across calls, and in this
                // code it is emptied by SelectCusomDotRefresh.
                var SelectItems = _suyonggaLayer.SelectedItems;
                //  값 설정
                foreach (var item in SelectItems)
                {
                    // The exact-type test skips other item types and also subclasses of
                    // SuyonggaMapDot.
                    if (item.GetType() == typeof(SuyonggaMapDot))
                    {
                        SuyonggaMapDot dot = (SuyonggaMapDot)item;
                        // Dots are deduplicated by SuyPKMain, so one whose key is already listed
                        // is neither added again nor recolored; selecting keys A and B, then A and
                        // C, leaves three entries: A, B, C.
                        if (!SelectedCustomList.Select(c => c.SuyPKMain).Contains(dot.SuyPKMain))
                        {
                            SelectedCustomList.Add(dot);
                            dot.Fill = Brushes.Green;
                            dot.Stroke = Brushes.Green;
                        }

                    }

                }
                // Listeners then receive the total accumulated count and each listed dot's
                // DataContext, not only the dots added by this call.
                Console.WriteLine($"선택한 수용가 카운트 >> {SelectedCustomList.Count}");
                //선택 된 수용가 변경
                OnSuyonggaMapDotSelectionChanged(new SuyonggaMapDotSelectionChangedEventArgs(_SelectedCustomList.Count, _SelectedCustomList.Select(c => c.DataContext)));
            }
            catch (Exception ex)
            {
                LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";

                LogUtil.AddLog(LogStr);
            }
        }

        /// <summary>수용가 다각형 선택 해제 이번트</summary>
        private void SelectCusomDotRefresh()
        {
            try
            {
                // Runs only when the layer exists and its selection is empty; a null layer or null
                // SelectedItems makes the test false, so nothing is reset.
                if (_suyonggaLayer?.SelectedItems?.Count == 0)
                {
                    foreach (var item in SelectedCustomList)
                    {
                        if (item.IsRegist)
                        {
                            // Registered dots (IsRegist) are repainted with a grey ARGB brush and
                            // the rest with blue, each registered dot getting new brush instances,
                            // which undoes the green set in SelectCustomDot.
                            item.Fill = new SolidColorBrush(Color.FromArgb(0xCC, 0xA6, 0xA6, 0xA6));
                            item.Stroke = new SolidColorBrush(Color.FromArgb(0xCC, 0xA6, 0xA6, 0xA6));
                        }
                        else
                        {
                            item.Fill = Brushes.Blue;
                            item.Stroke = Brushes.Blue;
                        }
                    }
                    // After clearing, the selection event reports a count of 0 and an empty
                    // sequence.
                    SelectedCustomList.Clear();
                    //선택 된 수용가 변경
                    OnSuyonggaMapDotSelectionChanged(new SuyonggaMapDotSelectionChangedEventArgs(_SelectedCustomList.Count, _SelectedCustomList.Select(c => c.DataContext)));
                }
            }
            catch (Exception ex)
            {
                LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";

                LogUtil.AddLog(LogStr);
            }
        }


        /// <summary>지도 클릭 이벤트 조건</summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanMapMouseRightButtonDown(object obj)
        {
            // Always permits handling the right click.
            return true;
        }

        /// <summary>지도 클릭 이벤트</summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private void OnMapMouseRightButtonDown(object obj)
        {
            try
            {
                if (!CanMapMouseRightButtonDown(obj)) { return; }

                LogUtil.AddLog($"마우스 우클릭: obj={obj}", LogType.DEBUG);

                // Unlike the left click, the event is not marked handled and there is no drawing
                // vertex, address lookup or marker; MouseClickPoint is still overwritten, so both
                // buttons share it.
                if (obj is MouseButtonEventArgs mouseArgs)
                {
                    Point position = mouseArgs.GetPosition(Map);

                    CoordPoint mapPoint = Map.ScreenPointToCoordPoint(position);

                    double lat = mapPoint.GetY();
                    double lon = mapPoint.GetX();

                    LogUtil.AddLog($"Map Click Point={position}/mapPoint={mapPoint}/Source={mouseArgs.Source}", LogType.DEBUG);

                    MouseClickPoint = position;

                    OnMapClickPointChanged(new LatLonChangedEventArgs(lat, lon));
                }
            }
            catch (Exception ex)
            {
                LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";

                LogUtil.AddLog(LogStr);
            }
        }


        /// <summary>지도 마우스 이동 조건</summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanMapMouseMove(object obj)
        {
            // Always permits the mouse-move handler.
            return true;
        }

        /// <summary>지도 마우스 이동 이벤트</summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private void OnMapMouseMove(object obj)
        {
            try
            {
                if (!CanMapMouseMove(obj)) { return; }

                if (obj is MouseEventArgs mouseArgs)
                {
                    // Moves are only logged, and only while the left button is pressed; no state
                    // changes here.
                    if (mouseArgs.LeftButton == MouseButtonState.Pressed)
                    {
                        Point position = mouseArgs.GetPosition(Map);

                        CoordPoint mapPoint = Map.ScreenPointToCoordPoint(position);

                        LogUtil.AddLog($"마우스 이동 Map Moving Point={position}/mapPoint={mapPoint}/Source={mouseArgs.Source}", LogType.DEBUG);
                    }
                }
            }
            catch (Exception ex)
            {
                LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";

                LogUtil.AddLog(LogStr);
            }
        }


        /// <summary>지도 줌레벨 변경 조건</summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanMapZoomLevelChange(object obj)
        {
            // Always permits the zoom handler.
            return true;
        }

        /// <summary>지도 줌레벨 변경 이벤트</summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private async void OnMapZoomLevelChange(object obj)
        {
            try
            {
                if (!CanMapZoomLevelChange(obj)) { return; }

                // 줌레벨 변경
                MapZoomLevel = Map.ZoomLevel;
                LogUtil.AddLog($"줌레벨 ={MapZoomLevel}", LogType.DEBUG);

                // Like a mouse-up, a zoom refreshes the theme and spread overlays, and the spread
                // request uses the bounding box and map size current at that moment.
                UpdateThemeMap();

                SpreadLayerUpdate();

                // Value 표시 여부
                if (Maplayerlegenttype == MapLayerLegendType.METERUNIT_WORK_BOARD)
                {
                    UpdateDataMap();
                }

                if (obj is MouseEventArgs mouseArgs)
                {
                    if (Map == null && _map3D == null) { return; }
                    // The 3D view gets a height that halves with each zoom step, 510 × 2^(7 −
                    // zoom) × 1000: zoom 7 gives 510000, zoom 8 gives 255000 and zoom 10 gives
                    // 63750. It is computed and sent only when the argument is a mouse event.
                    double scrollHeight1 = ((510.0 / Math.Pow(2, (Map.ZoomLevel - 7)))) * 1000;

                    if (_map3D != null)
                    {
                        // The value becomes the argument of the page's WheelMap function; the JSON
                        // result that ExecuteScriptAsync returns is not used.
                        var result = await _map3D!.CoreWebView2.ExecuteScriptAsync($"WheelMap({scrollHeight1})");
                    }
                }
            }
            catch (Exception ex)
            {
                LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";

                LogUtil.AddLog(LogStr);
            }
        }



        /// <summary>마우스가 떨어 졌을 때 조건</summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanMapLostMouseCapture(object obj)
        {
            // Always permits the lost-capture handler.
            return true;
        }

        /// <summary>마우스가 떨어 졌을 때 이벤트</summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private async void OnMapLostMouseCapture(object obj)
        {
            try
            {
                if (!CanMapLostMouseCapture(obj)) { return; }

                if (obj is MouseEventArgs mouseArgs)
                {
                    if (Map == null) { return; }

                    // The 3D page is updated only when the WebView2 control exists and its
                    // CoreWebView2 has been created.
                    if (_map3D != null && _map3D.CoreWebView2 != null)
                    {
                        // The 2D center is passed as MoveMap(longitude, latitude), X before Y, so
                        // the 3D page follows the 2D map once mouse capture ends.
                        var result = await _map3D.CoreWebView2.ExecuteScriptAsync($"MoveMap({Map.CenterPoint.GetX()},{Map.CenterPoint.GetY()})");
                    }
                }
            }
            catch (Exception ex)
            {
                LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";

                LogUtil.AddLog(LogStr);
            }
        }


        /// <summary>마우스 더블클릭 조건</summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanMapMouseDoubleClick(object obj)
        {
            // Always permits the double-click command.
            return true;
        }
    }
}
