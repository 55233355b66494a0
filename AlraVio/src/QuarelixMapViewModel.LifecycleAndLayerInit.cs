/*
 * Handles lifecycle hooks, moves the map to address search results and sets up layers for a map
 * view model. The view model drives a 2D DevExpress map (Map) and, when one is present, a
 * WebView2-hosted 3D view (Map3D). An address result recenters Map and places a marker through
 * LocationAddMarker, and one map mode also raises the click-point event. Two flag-driven setters
 * switch toolbar button visibility, and the Suyongga vector layer is created once and attached to
 * Map. ThemeMapInit fills ThemeLayerInfoList with WMS theme entries whose CheckChanged events all
 * go to one handler. That handler mirrors each toggle into the 3D view by script, then refreshes
 * the 2D theme map through UpdateThemeMap.
 */
using LanvoRix;
using FensaTia;
using AlraVio.Localization;
using DorleZo;
using DevExpress.Map;
using DevExpress.Xpf.Map;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.Wpf;
using System;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace AlraVio
{
    public partial class QuarelixMapViewModel : MapBaseViewModel
    {
        /// <summary>
        /// Hands the call to the base implementation and then reports success whatever the base
        /// call did, because the returned task is built here and not taken from the base.
        /// </summary>
        public override Task<RunResult> CallCommAPI(object apiType = null, object callParam = null, [CallerMemberName] string caller = "")
        {
            // The base result is neither awaited nor inspected, so callers of this override always
            // get a completed task holding RunResult.Success.
            base.CallCommAPI(apiType, callParam, caller);

            return Task.FromResult(RunResult.Success);
        }

        /// <summary>
        /// 메세징서비스 초기화 for VVM(View - ViewModel - Message)
        /// </summary>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            // The shared MessagingManager instance is assigned before the base call, so the base
            // initialization runs with this view model's MessagingService already set.
            this.MessagingService = MessagingManager.Instance;
            base.InitMessaging(caller);
        }

        public override void Destroyed()
        {
            // Disposal runs first and the base teardown second, so this view model's own resources
            // are released before the base class finishes its destruction steps.
            Dispose();
            base.Destroyed();
        }

        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
            }

            // The base Dispose(bool) runs on every call, whether or not disposedValue is already
            // set.
            base.Dispose(disposing);
        }

        // AddAddressMarker: the copy built is in QuarelixMapViewModel.MarkersAndCommandHandlers.cs (address annotation, as the location map does; this repeat used pin-layer types that exist nowhere)

        // AddAltitudeMarker: the copy built is in QuarelixMapViewModel.MarkersAndCommandHandlers.cs (altitude annotation, as the location map does)

        /// <summary>
        /// 주소 검색 결과를 맵 이동하기
        /// </summary>
        /// <param name="lat"></param>
        /// <param name="lon"></param>
        public void SelectAddressMoveMap(double lat, double lon, vWorldAddressInfo? info = null)
        {
            try
            {
                // With no 2D map attached there is nothing to recenter, so the call returns
                // quietly without a marker or an alert.
                if (Map == null)
                {
                    return;
                }

                // GeoPoint takes latitude first, so for lat 37.5 and lon 127.0 the map centers on
                // that point, and GetY and GetX later return 37.5 and 127.0.
                Map.CenterPoint = new GeoPoint(lat, lon);
                // In altitude mode the given lat and lon are passed on directly, together with the
                // optional address info. In other modes the marker position is read back from the
                // map's new center, latitude through GetY and longitude through GetX.
                if (MapBase == MapBaseFunction.CustomType1)
                {
                    // The address and road address are passed only when info is given, and
                    // otherwise go through as null via the null-conditional access.
                    OnMapClickPointChanged(new LatLonChangedEventArgs(lat, lon, info?.Address, info?.RoadAddress));
                    // The marker uses the caller's coordinates, so its position is the same as the
                    // one the click-point event just reported.
                    LocationAddMarker(lat, lon);
                }
                else
                {
                    LocationAddMarker(Map.CenterPoint.GetY(), Map.CenterPoint.GetX());
                }
            }
            catch (Exception ex)
            {
                // Any failure in recentering, raising the event or placing the marker is logged
                // with its type, message and stack trace, and then shown to the user.
                LogUtil.AddLog(
                    $"{ex.GetType()}\r\n" +
                    $"{ex.Message}\r\n" +
                    $"{ex.StackTrace}");
                // LogStr is kept on the view model and holds the localized prefix plus the
                // exception message, and the same text is then shown in the overlay alert.
                LogStr = Res.map_GetAltitudeInfoFailed + "\r\n" + ex.Message;
                DialogManager.Alert(Overlay, LogStr);
            }
        }

        /// <summary>
        /// Stores the chosen address result and moves the map to it, treating yCoord as latitude
        /// and xCoord as longitude as GeoPoint(lat, lon) expects.
        /// </summary>
        public void SelectAddressInfoSet(vWorldAddressInfo info)
        {
            try
            {
                if (Map == null)
                {
                    return;
                }
                // SelectedAddressInfo is set before the map moves, so it keeps the new value even
                // if the later steps throw.
                SelectedAddressInfo = info;
                // A null info throws here on the yCoord access, and the catch below turns that
                // into a log entry and an alert.
                Map.CenterPoint = new GeoPoint(SelectedAddressInfo.yCoord, SelectedAddressInfo.xCoord);
                // The marker position is read back from the new center, so it matches exactly what
                // the map shows.
                LocationAddMarker(Map.CenterPoint.GetY(), Map.CenterPoint.GetX());
            }
            catch (Exception ex)
            {
                // Failures are reported the same way as in SelectAddressMoveMap: a full log entry,
                // then an overlay alert built from the localized prefix and the exception message.
                LogUtil.AddLog(
                    $"{ex.GetType()}\r\n" +
                    $"{ex.Message}\r\n" +
                    $"{ex.StackTrace}");
                LogStr = Res.map_GetAltitudeInfoFailed + "\r\n" + ex.Message;
                DialogManager.Alert(Overlay, LogStr);
            }
        }

        /// <summary>
        /// Sets the theme map, address search and legend visibility properties from their flags.
        /// Each flag maps to Visible when true and to Collapsed when false, so a call with no
        /// arguments hides all three.
        /// </summary>
        private void BaseFunctionInit(bool IsThemamap = false, bool IsAddressSearch = false, bool IsMapLegend = false)
        {
            if (IsThemamap)
            {
                IsThemeMapButtonVisible = System.Windows.Visibility.Visible;
            }
            else
            {
                IsThemeMapButtonVisible = System.Windows.Visibility.Collapsed;
            }
            if (IsAddressSearch)
            {
                IsAddressSearchButtonVisible = System.Windows.Visibility.Visible;
            }
            else
            {
                IsAddressSearchButtonVisible = System.Windows.Visibility.Collapsed;
            }

            if (IsMapLegend)
            {
                IsItemLegendVisible = System.Windows.Visibility.Visible;
            }
            else
            {
                IsItemLegendVisible = System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Sets the 2D map type, Suyongga layer view, topography section and draw button
        /// visibilities from the matching flags. True gives Visible and false gives Collapsed, and
        /// all flags default to false, so a call with no arguments collapses these four buttons.
        /// </summary>
        private void AddBaseFunctionInit(bool Is2DMapType = false, bool Is3DMap = false, bool IsLayerView = false, bool IsTopographysection = false, bool IsDraw = false)
        {
            if (Is2DMapType)
            {
                IsMap2DTypeButtonVisible = System.Windows.Visibility.Visible;
            }
            else
            {
                IsMap2DTypeButtonVisible = System.Windows.Visibility.Collapsed;
            }

            if (IsLayerView)
            {
                IsSuyonggaLayerViewButtonVisible = System.Windows.Visibility.Visible;
            }
            else
            {
                IsSuyonggaLayerViewButtonVisible = System.Windows.Visibility.Collapsed;
            }

            if (IsTopographysection)
            {
                IsTopographysectionViewButtonVisible = System.Windows.Visibility.Visible;
            }
            else
            {
                IsTopographysectionViewButtonVisible = System.Windows.Visibility.Collapsed;
            }

            if (IsDraw)
            {
                IsDrawButtonVisible = System.Windows.Visibility.Visible;
            }
            else
            {
                IsDrawButtonVisible = System.Windows.Visibility.Collapsed;
            }

        }


        /// <summary>
        /// 수용가 레이어 초기화
        /// </summary>
        private void SuyonggaLayerInit()
        {
            // 수용가 레이어 초기화
            if (_suyonggaLayer is null)
            {
                // The layer is built only on the first call and the same instance is reused
                // afterwards, so settings made here are applied once.
                _suyonggaLayer = new VectorLayer();
                // The layer draws whatever _suyonggaLayerData holds, so code that fills that data
                // source changes this layer's content without touching the layer itself.
                _suyonggaLayer.Data = _suyonggaLayerData;
                _suyonggaLayer.EnableSelection = true;
                _suyonggaLayer.EnableHighlighting = true;
                _suyonggaLayer.ToolTipEnabled = true;
                // The tooltip template is looked up in _resourceDictionary, and the "as" cast
                // leaves it null if the entry is missing or is not a DataTemplate.
                _suyonggaLayer.ToolTipContentTemplate = (_resourceDictionary[MainTemplates.SuyoDotToolTipTemplete] as DataTemplate);
            }
            // The Contains check keeps repeated calls from adding the same layer to Map more than
            // once, and it also re-attaches the layer if it was removed earlier.
            if (!Map.Layers.Contains(_suyonggaLayer))
            {
                Map.Layers.Add(_suyonggaLayer);
            }
        }
        /// <summary>
        /// Centers the map on the given point and drops an image marker there on the address search
        /// result layer. Errors are logged and shown to the user the same way as in the address
        /// selection methods.
        /// </summary>
        public void SuyonggaLocationMarkerInit(double lat, double lon)
        {
            try
            {
                Map.CenterPoint = new GeoPoint(lat, lon);

                // 현재 위치 마커 표시
                AddressSearchResultLayerInit(true);
                // The marker is placed after AddressSearchResultLayerInit(true) runs, and its
                // location is taken from the map's new center.
                MapCustomElement startMarker = new MapCustomElement();
                startMarker.Location = Map.CenterPoint;
                // The negative margin moves the image 18.5 units left and 35 units up from the
                // marker location, so a chosen point on the picture sits on the coordinate rather
                // than its top-left corner.
                startMarker.Content = new Image()
                {
                    Margin = new Thickness(-18.5, -35, 0, 0),
                    Source = _resourceDictionary[MainImages.AddressResultPointMarkerImage] as BitmapImage
                };
                startMarker.Location = Map.CenterPoint;
                // If AddressSearchResultLayerData is null, the null-conditional skips the add, and
                // no marker appears and no error is raised.
                AddressSearchResultLayerData?.Items.Add(startMarker);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog(
                    $"{ex.GetType()}\r\n" +
                    $"{ex.Message}\r\n" +
                    $"{ex.StackTrace}");
                LogStr = Res.map_GetAltitudeInfoFailed + "\r\n" + ex.Message;
                DialogManager.Alert(Overlay, LogStr);
            }
        }

        /// <summary>
        /// 주제도 초기화
        /// </summary>
        private void ThemeMapInit()
        {
            // Appends 33 theme entries to ThemeLayerInfoList in a fixed order, and that order is
            // the order in which they are added to the list. The list is not cleared first, so
            // each call adds a further full set, each with its own CheckChanged subscription.
            try
            {
                // Each entry holds a display name, a WMS layer name, a 2D style name, a 3D style
                // name used by the 3D script call, max and min zoom values, and a remark. All of
                // these are stored for the code that reads the list.
                var temp = new ThemeLayerInfo();
                temp.Name = "도로";
                temp.WmsName = "lt_l_moctlink";
                temp.StyleName = "lt_l_moctlink_color";
                temp.Style3DName = "lt_l_moctlink_3d";
                // This entry holds 19 as its max and 9 as its min zoom value, and the other
                // entries below hold their own pairs, such as 16 and 10 or 15 and 10.
                temp.WmsMaxZoomLevel = 19;
                temp.WmsMinZoomLevel = 9;
                temp.Remark = "도로명";
                // Subscribing here means any later toggle of IsChecked on this entry reaches
                // ThemeLayerInfo_CheckChanged, which updates the 3D view and the 2D theme map.
                temp.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(temp);

                var temp2 = new ThemeLayerInfo();
                temp2.Name = "지적도-부번";
                temp2.WmsName = "lp_pa_cbnd_bubun";
                temp2.StyleName = "lp_pa_cbnd_bubun";
                temp2.Style3DName = "lp_pa_cbnd_bubun_line";
                temp2.WmsMaxZoomLevel = 19;
                temp2.WmsMinZoomLevel = 18;
                temp2.Remark = "지적법에 의하여 1구역마다 지번을 붙이고, 그에 대한 지목·경계로 구분한다";
                temp2.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(temp2);

                var temp3 = new ThemeLayerInfo();
                temp3.Name = "지적도-본번";
                temp3.WmsName = "lp_pa_cbnd_bonbun";
                temp3.StyleName = "lp_pa_cbnd_bonbun";
                temp3.Style3DName = "lp_pa_cbnd_bonbun_line";
                temp3.WmsMaxZoomLevel = 19;
                temp3.WmsMinZoomLevel = 17;
                temp3.Remark = "지적법에 의하여 1구역마다 지번을 붙이고, 그에 대한 지목·경계로 구분한다";
                temp3.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(temp3);

                var temp4 = new ThemeLayerInfo();
                temp4.Name = "사업지구경계도";
                temp4.WmsName = "lt_c_lhzone";
                temp4.StyleName = "lt_c_lhzone";
                temp4.Style3DName = "lt_c_lhzone";
                temp4.WmsMaxZoomLevel = 16;
                temp4.WmsMinZoomLevel = 10;
                temp4.Remark = "도시지역과 그 주변지역에 안정적인 주택,택지의 공급위해 일정구역을 지정해 택지를 조성하는 곳";
                temp4.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(temp4);

                var temp5 = new ThemeLayerInfo();
                temp5.Name = "도로명주소건물";
                temp5.WmsName = "lt_c_spbd";
                temp5.StyleName = "lt_c_spbd";
                temp5.Style3DName = "lt_c_spbd_nl";
                temp5.WmsMaxZoomLevel = 19;
                temp5.WmsMinZoomLevel = 17;
                temp5.Remark = "도로명과 건물번호에 의해 표기하는 주소 체계";
                temp5.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(temp5);

                var temp6 = new ThemeLayerInfo();
                temp6.Name = "도로명주소도로";
                temp6.WmsName = "lt_l_sprd";
                temp6.StyleName = "lt_l_sprd";
                temp6.Style3DName = "lt_l_sprd_l";
                temp6.WmsMaxZoomLevel = 19;
                temp6.WmsMinZoomLevel = 17;
                temp6.Remark = "도로명과 건물번호에 의해 표기하는 주소 체계";
                temp6.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(temp6);

                var temp7 = new ThemeLayerInfo();
                temp7.Name = "광역시도";
                temp7.WmsName = "lt_c_adsido";
                temp7.StyleName = "lt_c_adsido";
                temp7.Style3DName = "lt_c_adsido_3d";
                temp7.WmsMaxZoomLevel = 15;
                temp7.WmsMinZoomLevel = 10;
                temp7.Remark = "특광역시 단위로 구획된 경계도";
                temp7.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(temp7);

                var temp8 = new ThemeLayerInfo();
                temp8.Name = "시군구";
                temp8.WmsName = "lt_c_adsigg";
                temp8.StyleName = "lt_c_adsigg";
                temp8.Style3DName = "lt_c_adsigg_3d";
                temp8.WmsMaxZoomLevel = 15;
                temp8.WmsMinZoomLevel = 10;
                temp8.Remark = "시군구 단위로 구획된 경계도";
                temp8.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(temp8);

                var temp9 = new ThemeLayerInfo();
                temp9.Name = "읍면동";
                temp9.WmsName = "lt_c_ademd";
                temp9.StyleName = "lt_c_ademd";
                temp9.Style3DName = "lt_c_ademd_3d";
                temp9.WmsMaxZoomLevel = 15;
                temp9.WmsMinZoomLevel = 10;
                temp9.Remark = "읍면동 단위로 구획된 경계도";
                temp9.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(temp9);

                var temp10 = new ThemeLayerInfo();
                temp10.Name = "리";
                temp10.WmsName = "lt_c_adri";
                temp10.StyleName = "lt_c_adri";
                temp10.Style3DName = "lt_c_adri_3d";
                temp10.WmsMaxZoomLevel = 15;
                temp10.WmsMinZoomLevel = 10;
                temp10.Remark = "리 단위로 구획된 경계도";
                temp10.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(temp10);

                var temp11 = new ThemeLayerInfo();
                temp11.Name = "대권역";
                temp11.WmsName = "lt_c_wkmbbsn";
                temp11.StyleName = "lt_c_wkmbbsn";
                temp11.Style3DName = "lt_c_wkmbbsn_3d";
                temp11.WmsMaxZoomLevel = 16;
                temp11.WmsMinZoomLevel = 13;
                temp11.Remark = "5대강 권역과 해안 지역, 제주도를 구분하여 기준을 설정";
                temp11.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(temp11);

                var temp12 = new ThemeLayerInfo();
                temp12.Name = "중권역";
                temp12.WmsName = "lt_c_wkmmbsn";
                temp12.StyleName = "lt_c_wkmmbsn";
                temp12.Style3DName = "lt_c_wkmmbsn_3d";
                temp12.WmsMaxZoomLevel = 16;
                temp12.WmsMinZoomLevel = 13;
                temp12.Remark = "국내 물관련 기관간 자료를 공동으로 활용하기 위한 기준 공통유역";
                temp12.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(temp12);

                var temp13 = new ThemeLayerInfo();
                temp13.Name = "표준권역";
                temp13.WmsName = "lt_c_wkmsbsn";
                temp13.StyleName = "lt_c_wkmsbsn";
                temp13.Style3DName = "lt_c_wkmsbsn_3d";
                temp13.WmsMaxZoomLevel = 16;
                temp13.WmsMinZoomLevel = 13;
                temp13.Remark = "국가,지방하천의 합류점과, 주요 댐, 수위표지점 등을 고려하여 유역을 분할";
                temp13.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(temp13);

                var temp14 = new ThemeLayerInfo();
                temp14.Name = "하천망";
                temp14.WmsName = "lt_c_wkmstrm";
                temp14.StyleName = "lt_c_wkmstrm";
                temp14.Style3DName = "lt_c_wkmstrm_3d";
                temp14.WmsMaxZoomLevel = 16;
                temp14.WmsMinZoomLevel = 13;
                temp14.Remark = "하천법상의 하천경계";
                temp14.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(temp14);

                var temp15 = new ThemeLayerInfo();
                temp15.Name = "수질측정망도시관류지점";
                temp15.WmsName = "lt_p_weissitemf";
                temp15.StyleName = "lt_p_weissitemf";
                temp15.Style3DName = "lt_p_weissitemf";
                temp15.WmsMaxZoomLevel = 16;
                temp15.WmsMinZoomLevel = 12;
                temp15.Remark = "수질측정망도시관류지점";
                temp15.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(temp15);

                var temp16 = new ThemeLayerInfo();
                temp16.Name = "수질측정망공단배수지점";
                temp16.WmsName = "lt_p_weissiteme";
                temp16.StyleName = "lt_p_weissiteme";
                temp16.Style3DName = "lt_p_weissiteme";
                temp16.WmsMaxZoomLevel = 16;
                temp16.WmsMinZoomLevel = 12;
                temp16.Remark = "수질측정망공단배수지점";
                temp16.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(temp16);

                var temp17 = new ThemeLayerInfo();
                temp17.Name = "수질측정망하천수지점";
                temp17.WmsName = "lt_p_weissitema";
                temp17.StyleName = "lt_p_weissitema";
                temp17.Style3DName = "lt_p_weissitema";
                temp17.WmsMaxZoomLevel = 16;
                temp17.WmsMinZoomLevel = 12;
                temp17.Remark = "수질측정망도시관류지점";
                temp17.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(temp17);

                var temp18 = new ThemeLayerInfo();
                temp18.Name = "수질측정망호소수지점";
                temp18.WmsName = "lt_p_weissitemb";
                temp18.StyleName = "lt_p_weissitemb";
                temp18.Style3DName = "lt_p_weissitemb";
                temp18.WmsMaxZoomLevel = 16;
                temp18.WmsMinZoomLevel = 12;
                temp18.Remark = "수질측정망하천수지점";
                temp18.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(temp18);

                var temp19 = new ThemeLayerInfo();
                temp19.Name = "하수종말처리시설";
                temp19.WmsName = "lt_p_weisplafacw";
                temp19.StyleName = "lt_p_weisplafacw";
                temp19.Style3DName = "lt_p_weisplafacw";
                temp19.WmsMaxZoomLevel = 16;
                temp19.WmsMinZoomLevel = 12;
                temp19.Remark = "하수종말처리시설";
                temp19.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(temp19);

                var temp20 = new ThemeLayerInfo();
                temp20.Name = "상수원보호";
                temp20.WmsName = "lt_c_um710";
                temp20.StyleName = "lt_c_um710";
                temp20.Style3DName = "lt_c_um710";
                temp20.WmsMaxZoomLevel = 16;
                temp20.WmsMinZoomLevel = 12;
                temp20.Remark = "수도법에 근거해 상수원의 확보와 수질보전을 위하여 필요가 인정되는 지역";
                temp20.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(temp20);

                var temp21 = new ThemeLayerInfo();
                temp21.Name = "매립장침출수처리시설";
                temp21.WmsName = "lt_p_weisplafacl";
                temp21.StyleName = "lt_p_weisplafacl";
                temp21.Style3DName = "lt_p_weisplafacl";
                temp21.WmsMaxZoomLevel = 16;
                temp21.WmsMinZoomLevel = 12;
                temp21.Remark = "매립장침출수처리시설";
                temp21.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(temp21);

                var temp22 = new ThemeLayerInfo();
                temp22.Name = "기타공동처리시설";
                temp22.WmsName = "lt_p_weisplaface";
                temp22.StyleName = "lt_p_weisplaface";
                temp22.Style3DName = "lt_p_weisplaface";
                temp22.WmsMaxZoomLevel = 16;
                temp22.WmsMinZoomLevel = 12;
                temp22.Remark = "기타공동처리시설";
                temp22.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(temp22);

                var temp23 = new ThemeLayerInfo();
                temp23.Name = "농공단지처리시설";
                temp23.WmsName = "lt_p_weisplafaca";
                temp23.StyleName = "lt_p_weisplafaca";
                temp23.Style3DName = "lt_p_weisplafaca";
                temp23.WmsMaxZoomLevel = 16;
                temp23.WmsMinZoomLevel = 12;
                temp23.Remark = "농공단지처리시설";
                temp23.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(temp23);

                var temp24 = new ThemeLayerInfo();
                temp24.Name = "마을하수도";
                temp24.WmsName = "lt_p_weisplafacv";
                temp24.StyleName = "lt_p_weisplafacv";
                temp24.Style3DName = "lt_p_weisplafacv";
                temp24.WmsMaxZoomLevel = 16;
                temp24.WmsMinZoomLevel = 12;
                temp24.Remark = "마을하수도";
                temp24.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(temp24);

                var temp25 = new ThemeLayerInfo();
                temp25.Name = "단층";
                temp25.WmsName = "lt_l_gimsfault";
                temp25.StyleName = "lt_l_gimsfault";
                temp25.Style3DName = "lt_l_gimsfault";
                temp25.WmsMaxZoomLevel = 16;
                temp25.WmsMinZoomLevel = 13;
                temp25.Remark = "외부의 힘을 받은 지각이 두 개의 조각으로 끊어져 어긋난 지질구조";
                temp25.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(temp25);

                var temp26 = new ThemeLayerInfo();
                temp26.Name = "수문지질단위";
                temp26.WmsName = "lt_c_gimshydro";
                temp26.StyleName = "lt_c_gimshydro";
                temp26.Style3DName = "lt_c_gimshydro";
                temp26.WmsMaxZoomLevel = 16;
                temp26.WmsMinZoomLevel = 13;
                temp26.Remark = "충적층지하수와 암반지하수를 수문지질단위로 분류";
                temp26.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(temp26);

                var temp27 = new ThemeLayerInfo();
                temp27.Name = "전기전도도";
                temp27.WmsName = "lt_l_gimsec";
                temp27.StyleName = "lt_l_gimsec";
                temp27.Style3DName = "lt_l_gimsec";
                temp27.WmsMaxZoomLevel = 16;
                temp27.WmsMinZoomLevel = 13;
                temp27.Remark = "전기가 통하기 쉬운 정도를 나타내는 값";
                temp27.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(temp27);

                var temp28 = new ThemeLayerInfo();
                temp28.Name = "지질구조밀도";
                temp28.WmsName = "lt_c_gimslinea";
                temp28.StyleName = "lt_c_gimslinea";
                temp28.Style3DName = "lt_c_gimslinea";
                temp28.WmsMaxZoomLevel = 16;
                temp28.WmsMinZoomLevel = 13;
                temp28.Remark = "대상지역의 밀도분포특성을 고려하여 설정";
                temp28.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(temp28);

                var temp29 = new ThemeLayerInfo();
                temp29.Name = "지질구조선";
                temp29.WmsName = "lt_l_gimslinea";
                temp29.StyleName = "lt_l_gimslinea";
                temp29.Style3DName = "lt_l_gimslinea";
                temp29.WmsMaxZoomLevel = 16;
                temp29.WmsMinZoomLevel = 13;
                temp29.Remark = "지층이나, 좁게는 기반암석, 더 좁게는 독립된 암체 등에 나타나는 선구조";
                temp29.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(temp29);

                var temp30 = new ThemeLayerInfo();
                temp30.Name = "지하수등수심선";
                temp30.WmsName = "lt_l_gimsdepth";
                temp30.StyleName = "lt_l_gimsdepth";
                temp30.Style3DName = "lt_l_gimsdepth";
                temp30.WmsMaxZoomLevel = 16;
                temp30.WmsMinZoomLevel = 13;
                temp30.Remark = "지하수의 수심이 같은 점을 연결한 선";
                temp30.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(temp30);

                var temp31 = new ThemeLayerInfo();
                temp31.Name = "지하수등수위선";
                temp31.WmsName = "lt_l_gimspoten";
                temp31.StyleName = "lt_l_gimspoten";
                temp31.Style3DName = "lt_l_gimspoten";
                temp31.WmsMaxZoomLevel = 16;
                temp31.WmsMinZoomLevel = 13;
                temp31.Remark = "차원 지하수 흐름장에서 총수두가 같은 점을 연결한 선";
                temp31.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(temp31);

                var temp32 = new ThemeLayerInfo();
                temp32.Name = "지하수유동방향";
                temp32.WmsName = "lt_l_gimsdirec";
                temp32.StyleName = "lt_l_gimsdirec";
                temp32.Style3DName = "lt_l_gimsdirec";
                temp32.WmsMaxZoomLevel = 16;
                temp32.WmsMinZoomLevel = 13;
                temp32.Remark = "지하수의 흐름방향을 말하며, 투수층의 경사와 투수성의 정도에 따라 영향";
                temp32.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(temp32);

                var temp33 = new ThemeLayerInfo();
                temp33.Name = "토양도";
                temp33.WmsName = "lt_c_gimsscs";
                temp33.StyleName = "lt_c_gimsscs";
                temp33.Style3DName = "lt_c_gimsscs";
                temp33.WmsMaxZoomLevel = 16;
                temp33.WmsMinZoomLevel = 13;
                temp33.Remark = "토양조사 결과를 알기 쉽게 분류하고 기호로 표시";
                temp33.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(temp33);
            }
            catch (Exception ex)
            {
                // Exceptions here are only logged, with no alert, so a failure partway through
                // leaves the list holding just the entries added before it.
                LogUtil.AddLog(
                    $"{ex.GetType()}\r\n" +
                    $"{ex.Message}\r\n" +
                    $"{ex.StackTrace}");
            }
        }

        /// <summary>
        /// Runs when a theme entry is checked or unchecked. It mirrors the change into the 3D view
        /// through a JavaScript call, then refreshes the 2D theme map. As an async void handler it
        /// catches everything itself, so no exception reaches the event source.
        /// </summary>
        private async void ThemeLayerInfo_CheckChanged(ThemeLayerInfo layer)
        {
            try
            {
                // Without a 3D view the script step is skipped and only the 2D refresh below runs.
                if (Map3D != null)
                {
                    if (layer.IsChecked)
                    {
                        // Adding a layer passes the WMS layer name and the 3D style name, each
                        // inside single quotes in the script text. For the road entry the values
                        // are lt_l_moctlink and lt_l_moctlink_3d.
                        await Map3D.CoreWebView2.ExecuteScriptAsync($"SetWMSLayer('{layer.WmsName}','{layer.Style3DName}')");
                    }
                    else
                    {
                        // Removal needs only the WMS layer name, so the 3D style is not sent when
                        // a theme is unchecked.
                        await Map3D.CoreWebView2.ExecuteScriptAsync($"RemoveLayerObject('{layer.WmsName}')");
                    }
                }
                // The 2D refresh runs only after the script call has finished, and a failing
                // script call or an uninitialized CoreWebView2 (null before initialization) jumps
                // to the catch and skips this refresh.
                UpdateThemeMap();
            }
            catch (Exception ex)
            {
                // Errors from the script call or from UpdateThemeMap are logged with type, message
                // and stack trace, and the user sees no alert.
                LogUtil.AddLog(
                    $"{ex.GetType()}\r\n" +
                    $"{ex.Message}\r\n" +
                    $"{ex.StackTrace}");
            }
        }
    }
}
