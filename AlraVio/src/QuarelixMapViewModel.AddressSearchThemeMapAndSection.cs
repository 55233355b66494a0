/*
 * Handles address search, placing a found coordinate on the map, theme-map layer toggling, and
 * finishing a terrain cross-section line, all on the map view model. Each handler first checks its
 * matching Can… guard, logs, and wraps its work in IsBusy; on an exception it logs the type,
 * message and stack trace through LogStr. Theme-layer toggling keeps ActiveThemeMapList in step
 * with checked layers before UpdateThemeMap runs. Finishing a section line swaps the in-progress
 * polyline for a tagged one plus a pushpin, mirrors both into the 3D web view by script, and opens
 * a dialog stored under that tag in _topographysectionWindow.
 */
using LanvoRix;
using FensaTia;
using CommunityToolkit.Mvvm.Input;
using DevExpress.Map;
using DevExpress.Xpf.Map;
using Microsoft.Win32;
using System.Text.Json;
using DorleZo;
using static System.Runtime.InteropServices.JavaScript.JSType;

namespace AlraVio
{
    public partial class QuarelixMapViewModel : MapBaseViewModel
    {
        #region OnSearchAddress   // 주소찾기
        private async void OnSearchAddress(object? obj)
        {
            try
            {
                if (!CanSearchAddress(obj)) return;

                LogUtil.AddLog($"주소검색: obj={obj}");

                // Without a map the search dialog is never opened; the user gets an alert instead.
                if (Map == null)
                {
                    DialogManager.Alert(Overlay, "지도가 초기화되지 않았습니다.");
                    return;
                }

                IsBusy = true;

                // The dialog's view model receives this map view model, which gives the dialog a
                // way back to the map.
                var viewModel = new AddressSearchModel(this);

                NewWindow.ShowWindowAsync<AddressSearchDialog, AddressSearchModel>(
                          () => viewModel,   // CreateViewModel;
                          vm => vm.LoadAsync(null),// InitializeAsync;
                          false,  // singleInstance;
                          null   // Owner;
                          ); // ShowWindowAsync;

                IsBusy = false;

            }
            catch (Exception ex)
            {
                IsBusy = false;
                // LogStr keeps the full exception text so the same string is both stored on the
                // view model and written to the log.
                LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
                LogUtil.AddLog(LogStr);
            }
        }

        #endregion OnSearchAddress   // 주소찾기

        #region OnShowAddress // 주소찾기에서 선택된 결과의 경도/위도를 지도에 표시

        // 검색된 경도/위도를 지도에 표시
        public async void OnShowAddress((double x, double y) obj)
        {
            try
            {
                if (!CanShowAddress(obj)) return;

                LogUtil.AddLog($"주소 보기 obj={obj}");
                IsBusy = true;

                // The tuple's x is passed first and y second, in that order, to AddAddressMarker.
                AddAddressMarker(obj.x, obj.y);

                IsBusy = false;

            }
            catch (Exception ex)
            {
                IsBusy = false;
                LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
                LogUtil.AddLog(LogStr);
            }
        }

        #endregion OnShowAddress // 주소찾기에서 선택된 결과의 경도/위도를 지도에 표시

        #region OnThemeMapToggle   // 테마지도
        public async void OnThemeMapToggle(object? obj)   // 테마지도 보이기
        {
            try
            {
                if (!CanThemeMapToggle(obj)) return;

                LogUtil.AddLog($"테마 지도 토글: obj={obj}");

                IsBusy = true;

                IsBusy = false;

            }
            catch (Exception ex)
            {
                IsBusy = false;
                LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
                LogUtil.AddLog(LogStr);
            }
        }

        public async void OnThemeMapItemToggle(object? obj)// 테마지도 항목선택 이벤트시
        {
            try
            {
                if (!CanThemeMapItemToggle(obj)) return;

                LogUtil.AddLog($"테마 지도 항목 토글: obj={obj}");

                IsBusy = true;

                if (obj is ThemeLayerInfo layer)
                {
                    // Unchecking removes the layer from ActiveThemeMapList and returns here.
                    if (!layer.IsChecked)
                    {
                        // Unchecking only removes the layer and redraws; zoom, legend and
                        // visibility are left as they are.
                        ActiveThemeMapList.Remove(layer);
                        UpdateThemeMap();
                        IsBusy = false;
                        return;
                    }

                    // The layer is added only when it is not already in the list.
                    if (!ActiveThemeMapList.Contains(layer)) ActiveThemeMapList.Add(layer);

                    // Worked example: with WmsMinZoomLevel 10 and WmsMaxZoomLevel 15, zoom 8 or 16
                    // enters here while 12 does not; in both out-of-range cases the target is the
                    // minimum, so 16 drops to 10.
                    if (MapZoomLevel > layer.WmsMaxZoomLevel || MapZoomLevel < layer.WmsMinZoomLevel)
                    {
                        // The result starts as YES, so with UseAutoSelect on the zoom changes
                        // without asking the user.
                        DialogReturnType? result  = DialogReturnType.YES;
                        if (!UseAutoSelect)
                        {
                            result = DialogManager.Confirm(Overlay, "  축척변경\r\n   -테마지도가 보이는 최소 축적으로 이동하시겠습니까?", iconType: MessageBoxIconType.ALERT);
                        }

                        // Only a YES answer moves the zoom; any other answer keeps the current
                        // level even though the layer may then not be visible.
                        if (result.GetValueOrDefault() == DialogReturnType.YES) MapZoomLevel = layer.WmsMinZoomLevel;
                    }

                    // UpdateThemeMap runs after any zoom change so it sees the final zoom level
                    // and the updated list.
                    UpdateThemeMap();

                    if (layer != null) ThemeMapLegendChange(layer);

                    // Visibility is only switched on here; nothing in this handler switches it off
                    // when the list empties.
                    if (ActiveThemeMapList.Count != 0) IsActiveThemeMapVisible = true;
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

        #endregion  OnThemeMapToggle   // 테마지도

        #region OnTopographysectionLineDraw   // 단면도
        public async void TopographysectionLineEndDraw(CoordPoint? point) // 선 그리기 완료
        {
            try
            {
                // Polyline 완성된 선 저장
                _lastPoint = _topographysectionPolyLine.Points.Last();


                // Topographysection Tag 선택
                int cnt = 0;
                // Picks the smallest tag from 1 to 10 that has no open window; with 1, 2 and 4 in
                // use the tag is 3, and if all ten are in use cnt stays 0.
                for (int i = 1; i <= 10; i++) // 유효 범위 선택
                {
                    if (!_topographysectionWindow.ContainsKey(i))
                    {
                        cnt = i;
                        break;
                    }
                }

                LogUtil.AddLog($"맵 단면도 Polyline Point End, Tag : {cnt}");

                // 현재 선 추가 및 설정
                var polyLineBase = NewTopographySectionPolyLine();

                polyLineBase.Tag = cnt;
                polyLineBase.Points = _topographysectionPolyLine.Points;
                // Polyline 담을 layer 선택
                _topographysectionLayerData?.Items.Add(polyLineBase);
                // The new polyline is added before the drawing one is removed, so the layer always
                // holds a line for this section.
                _topographysectionLayerData?.Items.Remove(_topographysectionPolyLine);

                // Clearing the field makes the next drawing start a fresh polyline.
                _topographysectionPolyLine = null;

                // Pushpin Data Template
                var pushpinTemplate = _resourceDictionary["pushpinTemplate"];
                var markerTemplate = _resourceDictionary["markerTemplate"];

                // Pushpin 추가 및 설정
                // Pushpin text 설정
                var pushPin = new MapPushpin { Location = polyLineBase.Points.First(), Text = $"{polyLineBase.Tag}" };

                pushPin.MouseLeftButtonUp += PushPin_MouseLeftButtonUp;
                // The pushpin carries the same integer tag as its polyline, linking the pin to its
                // section.
                pushPin.Tag = (int)polyLineBase.Tag;

                _topographysectionLayerData.Items.Add(pushPin);

                // Each CoordPoint is converted with PointFToPoint and the list is serialized to a
                // JSON array that is inlined into the script call.
                var jsString = JsonSerializer.Serialize<List<JsPoint>>(polyLineBase.Points.ToList().ConvertAll(new Converter<CoordPoint, JsPoint>(PointFToPoint)));

                await Map3D.CoreWebView2.ExecuteScriptAsync($"MakePolyLine({polyLineBase.Tag},{jsString})");
                // The point id is the tag plus 100, so tag 3 creates point 103 while the polyline
                // uses id 3; the pin starts at the first point of the line.
                await Map3D.CoreWebView2.ExecuteScriptAsync($"MakePoint({cnt + 100}, {pushPin.Location.GetX()}, {pushPin.Location.GetY()}, {cnt})");

                LogUtil.AddLog("맵 단면도 Polyline WebView Script Call Functions MakePolyLine()");

                // The close callback removes this tag from _topographysectionWindow, which frees
                // the tag for the search loop above.
                var viewModel = new TopographysectionModel(polyLineBase, cnt, pushPin, this, () => _topographysectionWindow.Remove(cnt));

                var window = NewWindow.ShowWindowAsync<TopographysectionDialog, TopographysectionModel>(() => viewModel,   // CreateViewModel;
                                                                                                         vm => vm.LoadAsync(null),   // InitializeAsync;
                                                                                                         true,    // 다중 윈도우 다중 표시 가능,
                                                                                                         null); // ShowWindowAsync;

                // Registering the window under its tag marks that tag as taken for later drawings.
                _topographysectionWindow.Add(cnt, window);
            }
            catch (Exception ex)
            {
                // IsBusy is never set in this handler, so the catch block only logs.
                LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
                LogUtil.AddLog(LogStr);
            }
        }
        #endregion OnTopographysectionLineDraw   // 단면도
    }
}
