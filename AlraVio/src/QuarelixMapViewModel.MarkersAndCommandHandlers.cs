/*
 * Adds address and elevation annotation markers to the map and handles the map view-model's
 * commands. The marker methods await a coordinate lookup and wrap the result in an annotation
 * control placed at that point on ContextMenuLayerData; a failed lookup is logged and shown in an
 * alert. Most command handlers check a Can guard, log, set IsBusy around their work, and on an
 * exception reset IsBusy and log the exception type, message and stack trace. The handlers share
 * IsBusy, LogStr, LegendItems, SpreadLayerData and the theme-layer lists.
 */
#pragma warning disable CA1416

using DevExpress.Map;
using DevExpress.Xpf.Map;

using LanvoRix;
using FensaTia;
using DorleZo;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Windows;
using System.Windows.Controls;
using System.Web;
using static System.Net.Mime.MediaTypeNames;
using static System.Runtime.CompilerServices.RuntimeHelpers;
using NetworkInterface = System.Net.NetworkInformation.NetworkInterface;
using Point = System.Windows.Point;
using AlraVio.Localization;
using System.Windows.Controls.Primitives;
using System.Xml.Linq;
using System.Net.Http.Headers;
using System.Runtime.ExceptionServices;

namespace AlraVio;

public partial class QuarelixMapViewModel : MapBaseViewModel
{

    #region 메소드

    #region 관심지점

    #region OnAddAddressMarker - 주소마커 추가

    /// <summary>
    /// Being async void, this cannot be awaited by callers, so every lookup or UI failure must be
    /// caught inside; Item1 of the lookup feeds OldTypeAddress and Item2 feeds NewTypeAddress.
    /// </summary>
    private async void AddAddressMarker(double lat, double lon)
    {
        try
        {
            Tuple<string, string> result = await GetAddress(lat, lon);
            UcAdressAnnotation control = new UcAdressAnnotation();
            control.OldTypeAddress = result.Item1;
            control.NewTypeAddress = result.Item2;
            // The negative margins move the control 16 units left and 36 up from the point where
            // it is anchored at the geo location.
            control.Margin = new System.Windows.Thickness(-16, -36, 0, 0);

            MapCustomElement customElement = new MapCustomElement();
            customElement.Content = control;
            customElement.Location = new GeoPoint() { Latitude = lat, Longitude = lon };
            // If ContextMenuLayerData is null, the built marker is dropped without any message.
            ContextMenuLayerData?.Items.Add(customElement);
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            #region 주소정보 조회에 실패했습니다. 출력
            // The user sees the localized failure text followed by the exception message, while
            // the full stack trace goes only to the log.
            LogStr = $@"{Res.map_GetAddrsyviZaFailed}" + "\r\n" + ex.Message;
            DialogManager.Alert(Overlay, LogStr);
            #endregion 주소정보 조회에 실패했습니다. 출력
        }
    }
    #endregion OnAddAddressMarker - 주소마커 추가

    #region OnAddAltitudeMarker - 표고마커 추가

    /// <summary>
    /// The control is created before the lookup, so when GetAlititude throws it is discarded and no
    /// marker is added; the unit label is always metres.
    /// </summary>
    private async void AddAltitudeMarker(double lat, double lon)
    {
        try
        {
            UcAltitudeAnnotation control = new UcAltitudeAnnotation();
            double altitudeResult = await GetAlititude(lat, lon);
            control.Altitude = altitudeResult;
            control.Unit = "m";
            control.Margin = new System.Windows.Thickness(-16, -36, 0, 0);

            MapCustomElement customElement = new MapCustomElement();
            customElement.Content = control;
            customElement.Location = new GeoPoint() { Latitude = lat, Longitude = lon };
            ContextMenuLayerData?.Items.Add(customElement);
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            #region 표고정보 조회에 실패했습니다. 출력
            LogStr = $@"{Res.map_GetAltitudeInfoFailed}" + "\r\n" + ex.Message;
            DialogManager.Alert(Overlay, LogStr);
            #endregion 표고정보 조회에 실패했습니다. 출력
        }
    }
    #endregion OnAddAltitudeMarker - 표고마커 추가
    #endregion 관심지점
    #endregion 메소드


    #region 커맨드

    // 지도 클리어
    public async void OnMapClear(object obj)
    {
        try
        {
            // A false guard ends the command quietly with nothing logged and IsBusy untouched.
            if (!CanMapClear(obj))
                return;

            LogUtil.AddLog($"지도 클리어: obj={obj}");
            IsBusy = true;

            string param = obj as string;
            // With the cross-section toggle off, its drawn line is removed.
            OnTopographysectionToggle(null);

            IsBusy = false;
        }
        catch (Exception ex)
        {
            IsBusy = false;
            LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
            LogUtil.AddLog(LogStr, LogType.ERROR);
        }
    }

    // 맵 마우스 더블클릭
    public async void OnMapMouseDoubleClick(object obj)
    {
        try
        {
            if (!CanMapMouseDoubleClick(obj))
                return;

            LogUtil.AddLog("맵 마우스 더블클릭");

            #region 지형측정
            // A double-click finishes a cross-section line only while the cross-section mode is
            // on; otherwise it only logs.
            if (_isTopographysectionOn)
            {
                #region 지형단면도는 최대 10개까지 생성할 수 있습니다.
                // With 10 or more cross-section windows already open, the 11th double-click shows
                // the limit message and removes and forgets the polyline in progress instead of
                // finishing it, so the user must draw it again.
                if (this._topographysectionWindow.Count >= 10)
                {
                    DialogManager.DisplayMessage(Overlay, Res.map_TopographysectionPopupLimit);

                    _topographysectionLayerData?.Items.Remove(_topographysectionPolyLine);
                    _topographysectionPolyLine = null;

                    return;
                }
                #endregion 지형단면도는 최대 10개까지 생성할 수 있습니다.


                TopographysectionLineEndDraw();
            }
            #endregion 지형단면도 제작
        }
        catch (Exception ex)
        {
            LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
            LogUtil.AddLog(LogStr, LogType.ERROR);
        }
    }

    // 지도 타입 변경
    public async void OnChangeMapType(object obj)
    {
        try
        {
            if (!CanChangeMapType(obj))
                return;

            LogUtil.AddLog($"지도 타입 변경: obj={obj} / MapStyle={MapStyle}");
            IsBusy = true;

            // Any MapType value takes the same path: the provider is rebuilt from MapUrl,
            // whichever type is passed. Arguments of any other type leave the provider unchanged.
            if (obj is MapType type)
            {
                switch (type)
                {
                    case MapType.NORMAL:
                        break;
                    case MapType.SATELLITE:
                        break;
                }

                // 메인 이미지타일 제공자 초기화
                MainImageLayerDataPrivider = null;

                // 메인 이미지타일 제공자 생성
                QuarelixMapTileSource mapSource = new QuarelixMapTileSource() { UrlTemplate = MapUrl, };

                // The new provider replaces the one nulled above, and its tile source is set only
                // after it has been assigned to the property.
                MainImageLayerDataPrivider = new QuarelixMapDataProvider();
                MainImageLayerDataPrivider.SetTileSource(mapSource);
            }

            IsBusy = false;
        }
        catch (Exception ex)
        {
            IsBusy = false;
            LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
            LogUtil.AddLog(LogStr, LogType.ERROR);
        }
    }

    // 지도 제공자 변경
    public async void OnChangeMapProvider(object obj)
    {
        try
        {
            if (!CanChangeMapProvider(obj))
                return;

            LogUtil.AddLog($"지도 제공자 변경: obj={obj}");
            IsBusy = true;

            if (obj is MapProviderType type)
            {
                switch (type)
                {
                    case MapProviderType.VWORLD:
                        break;
                    case MapProviderType.GOOGLE:
                        break;
                    case MapProviderType.NAVER:
                        break;
                }
            }

            IsBusy = false;
        }
        catch (Exception ex)
        {
            IsBusy = false;
            LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
            LogUtil.AddLog(LogStr, LogType.ERROR);
        }
    }

    // 테마지도 간편 선택 토글
    public async void OnAutoThemeMapToggle(object obj)
    {
        try
        {
            if (!CanAutoThemeMapToggle(obj))
                return;

            LogUtil.AddLog($"테마지도 간편 선택 토글: obj={obj}");

            IsBusy = true;

            // With auto select on, every theme layer is unchecked, then exactly the three layers
            // with the WmsName values below are checked; a name not found in the list is skipped.
            if (UseAutoSelect == true)
            {
                this.ThemeLayerInfoList.ForEach(c => { c.IsChecked = false; });

                {
                    var item = this.ThemeLayerInfoList.FirstOrDefault(c => c.WmsName == "lt_c_spbd");

                    if (item != null)
                        item.IsChecked = true;
                }

                {
                    var item = this.ThemeLayerInfoList.FirstOrDefault(c => c.WmsName == "lt_l_moctlink");

                    if (item != null)
                        item.IsChecked = true;
                }

                {
                    var item = this.ThemeLayerInfoList.FirstOrDefault(c => c.WmsName == "lp_pa_cbnd_bubun");

                    if (item != null)
                        item.IsChecked = true;
                }
            }
            else
            {
                // With auto select off, the drawn theme items, every check mark and the active
                // list are cleared before UpdateThemeMap runs, and the active-theme panel is
                // hidden.
                this.ThemeLayerData.Items.Clear();
                this.ThemeLayerInfoList.ForEach(c => { c.IsChecked = false; });

                this.ActiveThemeMapList.Clear();
                this.UpdateThemeMap();
                this.IsActiveThemeMapVisible = false;
            }

            IsBusy = false;
        }
        catch (Exception ex)
        {
            IsBusy = false;
            LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
            LogUtil.AddLog(LogStr, LogType.ERROR);
        }
    }

    // 표고확인
    public async void OnCheckElevation((double, double) obj)
    {
        try
        {
            if (!CanCheckElevation(obj))
                return;

            LogUtil.AddLog($"표고확인 obj={obj}");
            IsBusy = true;

            // AddAltitudeMarker is not awaited, so IsBusy turns false before the elevation lookup
            // completes, and lookup errors surface through its own alert, not this catch.
            AddAltitudeMarker(obj.Item1, obj.Item2);

            IsBusy = false;
        }
        catch (Exception ex)
        {
            IsBusy = false;
            LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
            LogUtil.AddLog(LogStr, LogType.ERROR);
        }
    }

    // 전시항목 변경
    public async void OnChangeDisplayItems(object obj)
    {
        try
        {
            // The legend and spread layer are cleared before the null check, so passing null still
            // empties the display.
            LegendItems.Clear();
            SpreadLayerData?.Items.Clear();

            if (obj == null)
                return;

            LogUtil.AddLog($"전시항목 변경: obj={obj}");
            IsBusy = true;

            // Only a SelectableItemViewModel<object> reaches the legend; any other object leaves
            // it empty.
            if (obj is SelectableItemViewModel<object> item)
                LegendItems.Add(item);

            IsBusy = false;
        }
        catch (Exception ex)
        {
            IsBusy = false;
            LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
            LogUtil.AddLog(LogStr, LogType.ERROR);
        }
    }

    // 전시항목 변경
    public async void OnChangeDisplayItems(IEnumerable<SelectableItemViewModel<object>> obj)
    {
        try
        {
            // When the guard rejects the input, the legend and spread layer are still cleared,
            // matching the object overload's behaviour on null.
            if(!CanChangeDisplayItems(obj))
            {
                LegendItems.Clear();
                SpreadLayerData?.Items.Clear();

                return;
            }

            LogUtil.AddLog($"전시항목 변경: obj={obj}");
            IsBusy = true;

            LegendItems.Clear();
            SpreadLayerData?.Items.Clear();

            // An empty or null sequence gives a default two-entry legend, project target and
            // non-project target, but only when the legend type is PROJECT_TARGET; any other type
            // leaves the legend empty.
            if (obj.IsNullOrEmpty())
            {
                if(Maplayerlegenttype == MapLayerLegendType.PROJECT_TARGET)
                {
                    LegendItems.Add(new SelectableItemViewModel<object>(Res.map_ProjectTarget, true, ""));
                    LegendItems.Add(new SelectableItemViewModel<object>(Res.map_NonProjectTarget, true, "", true, false, false, 0, 0d));
                }
            }
            else
            {
                // The passed items themselves become the legend entries, so later changes to them
                // show in the legend.
                LegendItems.AddRange(obj);

                // Count() enumerates the sequence again after AddRange has already consumed it
                // once.
                LogUtil.AddLog($"obj.Count={obj.Count()}");
            }

            IsBusy = false;
        }
        catch (Exception ex)
        {
            IsBusy = false;
            LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
            LogUtil.AddLog(LogStr, LogType.ERROR);
        }
    }


    /// <summary>
    /// Always true, so OnInitialize never returns early at its guard.
    /// </summary>
    private bool CanInitialize(object obj)
    {
        return true;
    }

    // 초기화
    public async void OnInitialize(object obj)
    {
        try
        {
            if (!CanInitialize(obj))
                return;

            LogUtil.AddLog($"초기화: obj={obj}");
            IsBusy = true;

            // Initialization currently only logs and toggles IsBusy, so binding the command has no
            // other effect.
            IsBusy = false;
        }
        catch (Exception ex)
        {
            IsBusy = false;
            LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
            LogUtil.AddLog(LogStr, LogType.ERROR);
        }
    }
    #endregion 커맨드

}
