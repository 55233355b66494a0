/*
 * Drives a DevExpress map control that locates a customer point. Commands bound to the control
 * capture it on load, schedule the base-map setup, and react to viewport, zoom and mouse events;
 * most handlers read Map and so need the load command to have run first. A fixed point recenters
 * the map on zoom and on reset, and theme layers are fetched again as WMS images sized to the
 * stored viewport. Right-button-down records a screen point, which context menu actions turn into
 * road view, address or elevation results. In attribute mode, a left click queries active layers
 * and lists the hits in a dialog.
 */
using LanvoRix;
using FensaTia;
using AlraVio.Localization;
using DorleZo;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DevExpress.Map;
using DevExpress.Xpf.Map;
using Microsoft.Web.WebView2.Core;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.Eventing.Reader;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection.Metadata;
using System.Runtime.Versioning;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Xml.Linq;
using Color = System.Windows.Media.Color;
using Cursors = System.Windows.Input.Cursors;
using GeoPoint = DevExpress.Xpf.Map.GeoPoint;
using Image = System.Windows.Controls.Image;

namespace AlraVio
{
    /// <summary>
    ///  군현도 - 뷰모델 클래스.
    /// </summary>
    public class QuarelixLocationMapViewModel : MapBaseViewModel
    {
        #region Fields

        /// <summary>
        /// 주소 및 좌표를 고정하는 좌표값
        /// </summary>
        private GeoPoint _fixPoint;

        // 마우스 클릭한 지점
        private MapSuyonggaInfo _selectedSuyongga;

        // 레이어 기준정보보기(속성정보) 모드
        private bool _isUseGisLayerAttributeView;

        // 커맨드 (맵로드 자동)
        private RelayCommand<object> _mapLoadCommand;

        // 커맨드 (이벤트: 뷰포트 변경)
        private RelayCommand<object> _imageLayerViewportChangedCommand;

        // 커맨드 (이벤트: 줌레벨 변경)
        private RelayCommand<object> _mapZoomLevelChangeCommand;

        // 커맨드 (이벤트: 마우스 클릭업)
        private RelayCommand<object> _mapMouseLeftButtonUpCommand;

        // 커맨드 (이벤트: 마우스 우클릭)
        private RelayCommand<object> _mapMouseRightButtonDownCommand;

        // 커맨드 (이벤트: 마우스 캡춰 상실)
        private RelayCommand<object> _mapLostMouseCaptureCommand;

        // 커맨드 (이벤트: 마우스 더블클릭)
        private RelayCommand<object> _mapMouseDoubleClickCommand;

        // 커맨드 (이벤트: 컨텍스트메뉴)
        private RelayCommand<object> _mapContextMenuCommand;

        // 커맨드 (업무기능: 로드뷰)
        private RelayCommand<(double Latitude, double Longitude)> _roadViewCommand;

        // 커맨드 (업무기능: 주소보기)
        private RelayCommand<(double Latitude, double Longitude)> _showAddressCommand;

        // 커맨드 (업무기능: 표고확인)
        private RelayCommand<(double Latitude, double Longitude)> _checkElevationCommand;

        // 커맨드 (위치초기화)
        private RelayCommand<object> _locationResetCommand;

        #endregion Fields


        #region  Constructors

        /// <summary>
        /// 생성자
        /// </summary>
        public QuarelixLocationMapViewModel(ViewModelBase parent = null, IEnumerable<GisLayerAttMapInfo> attinfo = null, ServerCode code = default) : base(parent)
        {

            // WhoAmI and ServerCD are set before anything else. All three constructor arguments
            // are optional, so a bare construction leaves GisLayerAttMapInfoList null and ServerCD
            // at the default ServerCode.
            WhoAmI = "위치지도 VM";
            ServerCD = code;
            this.GisLayerAttMapInfoList = attinfo;

            // The folder values below come from the entry assembly's simple name. They are derived
            // only once, here, and are not recomputed if the process setup changes later.
            this.ExeAssembly = System.Reflection.Assembly.GetEntryAssembly();
            this.AppName = ExeAssembly?.GetName().Name ?? "";
            // The install root is fixed under C:\QUARELIX, and the entry assembly name forms the
            // next folder. That name is empty when there is no entry assembly.
            this.AppRootDir = Path.Combine(@"C:\QUARELIX\", this.AppName, "CLIENT", "MAIN");
            // KmlFileFolder is always the KML subfolder of AppRootDir. The constructor only builds
            // the path string and does not check that the folder exists or create it.
            this.KmlFileFolder = Path.Combine(AppRootDir, "KML");
        }

        #endregion  Constructors


        #region Properties (로컬에서만 사용하는 프로퍼티 들)

        /// <summary>
        /// 주소 및 좌표를 고정하는 좌표값
        /// </summary>
        public GeoPoint FixPoint
        {
            get
            { return _fixPoint; }
            set
            {
                // SetProperty from the MVVM toolkit raises PropertyChanged only when the new value
                // differs under the default equality comparer. Zoom handling, location reset and
                // EnvironmentSetup all read FixPoint to decide where to center the map.
                SetProperty(ref _fixPoint, value);
            }
        }

        /// <summary>
        ///  선택된 수용가 정보
        /// </summary>
        public MapSuyonggaInfo SelectedSuyongga
        {
            get { return _selectedSuyongga; }
            set
            {
                // Holds the last customer passed to AddSuyonggaMarker. AddSuyonggaMarkers does not
                // change it.
                SetProperty(ref _selectedSuyongga, value);
            }
        }

        /// <summary>
        ///  레이어 선택해서 보여줌
        /// </summary>
        public bool IsUseGisLayerAttributeView
        {
            get { return _isUseGisLayerAttributeView; }
            set
            {
                // The value is stored first, so the getter read on the next line already sees the
                // new value. OnMapMouseLeftButtonUp only runs feature picking while this flag is
                // true; the Help cursor shows the user that a click will pick.
                SetProperty(ref _isUseGisLayerAttributeView, value);
                if (IsUseGisLayerAttributeView == true)
                {
                    MapCursor = Cursors.Help;
                }
                else
                {
                    MapCursor = Cursors.Arrow;
                }
            }
        }

        #endregion Properties


        #region  Commands

        /// <summary>
        ///  지도로드 커맨드 (지도 컨트롤과 바인딩됨)
        /// </summary>
        public ICommand MapLoadCommand
        {
            get
            {
                // Each command is created once on first read through ??=, so every binding that
                // reads the property gets the same instance. CanMapLoad serves as its CanExecute
                // predicate.
                return _mapLoadCommand ??= new RelayCommand<object>(OnMapLoad, CanMapLoad);
            }
        }

        /// <summary>
        ///  지도 뷰포트 변경 커맨드 (지도 컨트롤과 바인딩됨)
        /// </summary>
        public ICommand ImageLayerViewportChangedCommand
        {
            get
            {
                // Raised with the map's ViewportChangedEventArgs. The handler keeps that viewport
                // because the theme-layer WMS box is built from it.
                return _imageLayerViewportChangedCommand ??= new RelayCommand<object>(OnImageLayerViewportChanged, CanImageLayerViewportChanged);
            }
        }

        /// <summary>
        /// 지도 줌레벨 변경 커맨드 (지도 컨트롤과 바인딩됨)
        /// </summary>
        public ICommand MapZoomLevelChangeCommand
        {
            get
            {
                return _mapZoomLevelChangeCommand ??= new RelayCommand<object>(OnMapZoomLevelChange, CanMapZoomLevelChange);
            }
        }

        /// <summary>
        /// 지도 마우스 클릭업 커맨드 (지도 컨트롤과 바인딩됨)
        /// </summary>
        public ICommand MapMouseLeftButtonUpCommand
        {
            get
            {
                return _mapMouseLeftButtonUpCommand ??= new RelayCommand<object>(OnMapMouseLeftButtonUp, CanMapMouseLeftButtonUp);
            }
        }

        /// <summary>
        /// 지도 마우스 우클랙 커맨드 (지도 컨트롤과 바인딩됨)
        /// </summary>
        public ICommand MapMouseRightButtonDownCommand
        {
            get
            {
                return _mapMouseRightButtonDownCommand ??= new RelayCommand<object>(OnMapMouseRightButtonDown, CanMapMouseRightButtonDown);
            }
        }

        /// <summary>
        /// 지도 마우스 캡춰 상실 커맨드 (지도 컨트롤과 바인딩됨)
        /// </summary>
        public ICommand MapLostMouseCaptureCommand
        {
            get
            {
                return _mapLostMouseCaptureCommand ??= new RelayCommand<object>(OnMapLostMouseCapture, CanMapLostMouseCapture);
            }
        }

        /// <summary>
        /// 지도 마우스 더블틀릭 커맨드 (지도 컨트롤과 바인딩됨)
        /// </summary>
        public ICommand MapMouseDoubleClickCommand
        {
            get
            {
                return _mapMouseDoubleClickCommand ??= new RelayCommand<object>(OnMapMouseDoubleClick, CanMapMouseDoubleClick);
            }
        }

        /// <summary>
        /// 지도 컨텍스트 메뉴 커맨드 (지도 컨트롤과 바인딩됨)
        /// </summary>
        public ICommand MapContextMenuCommand
        {
            get
            {
                return _mapContextMenuCommand ??= new RelayCommand<object>(OnMapContextMenu, CanMapContextMenu);
            }
        }

        /// <summary>
        /// 로드뷰 커맨드 (로드뷰 기능과 바인딩됨)
        /// </summary>
        public ICommand RoadViewCommand
        {
            get
            {
                // The three coordinate commands take a tuple whose first element is latitude and
                // whose second is longitude. OnMapContextMenu passes them in that order. The
                // element names exist only at compile time, so a caller that swaps the two values
                // is not caught.
                return _roadViewCommand ??= new RelayCommand<(double Latitude, double Longitude)>(OnRoadView, CanRoadView);
            }
        }

        /// <summary>
        /// 주소보기 커맨드 (주소보기 기능과 바인딩됨)
        /// </summary>
        public ICommand ShowAddressCommand
        {
            get
            {
                return _showAddressCommand ??= new RelayCommand<(double Latitude, double Longitude)>(OnShowAddress, CanShowAddress);
            }
        }

        /// <summary>
        /// 표고확인 커맨드 (표고확인 기능과 바인딩됨)
        /// </summary>
        public ICommand CheckElevationCommand
        {
            get
            {
                return _checkElevationCommand ??= new RelayCommand<(double Latitude, double Longitude)>(OnCheckElevation, CanCheckElevation);
            }
        }

        /// <summary>
        /// 위치초기화 커맨드 (위치초기화 기능과 바인딩됨)
        /// </summary>
        public ICommand LocationResetCommand
        {
            get
            {
                // Reset takes no coordinates. It recenters on FixPoint, so it depends on a marker
                // or another caller having set that point.
                return _locationResetCommand ??= new RelayCommand<object>(OnLocationReset, CanLocationReset);
            }
        }

        #endregion  Commands


        #region Method (externel-command-methods)

        //  지도 로드시 이벤트 커맨드

        #region Executing, CanExecute (MapLoadCommand)

        // 커맨드 메소드 : MapLoadCommand 실행 가능 여부
        private bool CanMapLoad(object obj)
        {
            // The visibility gate applies only when the parameter is the MapControl itself. Any
            // other parameter, including null, is allowed through. OnMapLoad then ignores such a
            // parameter, because it only acts on a MapControl.
            if (obj is MapControl mc)
            {
                return mc.IsVisible;
            }

            return true;
        }

        // 커맨드 메소드 : MapLoadCommand 실행
        private void OnMapLoad(object obj)
        {
            try
            {
                // ICommand.Execute does not check CanExecute itself. Rechecking the predicate here
                // means a direct Execute call made while the control is hidden also returns early.
                if (CanMapLoad(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($"MapLoad obj={obj}", LogType.DEBUG, LogSrcType.PC);

                IsBusy = true;

                if (obj is MapControl mc)
                {
                    Map = mc;
                    // The control is stored in Map before the dispatch, since EnvironmentSetup and
                    // every other handler read it. BeginInvoke at Loaded priority queues the setup
                    // and returns at once, so IsBusy goes back to false on the next line before
                    // the setup has actually run.
                    Map.Dispatcher.BeginInvoke(new Action(EnvironmentSetup), DispatcherPriority.Loaded); // 맵 초기화 설정
                }

                IsBusy = false;
            }
            catch (Exception ex)
            {
                IsBusy = false;
                LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
                LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
            }
        }

        #endregion Executing, CanExecute (MapLoadCommand)

        //  뷰포트 변경시 이벤트 커맨드

        #region Executing, CanExecute (ImageLayerViewportChangedCommand)

        // 커맨드 메소드 : ImageLayerViewportChangedCommand 실행 가능 여부
        private bool CanImageLayerViewportChanged(object obj)
        {
            return true;
        }

        // 커맨드 메소드 : ImageLayerViewportChangedCommand 실행
        private void OnImageLayerViewportChanged(object obj)
        {
            try
            {
                if (CanImageLayerViewportChanged(obj) == false)
                {
                    return;
                }

                IsBusy = true;

                // Only a ViewportChangedEventArgs parameter updates the stored viewport.
                // ThemaMapUpdate must follow the assignment, because it builds its bounding box
                // from _currentViewPort; until the first viewport event arrives, that field has
                // not been set by this class.
                if (obj is ViewportChangedEventArgs viewport)
                {
                    _currentViewPort = viewport;
                    ThemaMapUpdate();
                }

                IsBusy = false;
            }
            catch (Exception ex)
            {
                IsBusy = false;
                LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
                LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
            }
        }

        #endregion Executing, CanExecute (ImageLayerViewportChangedCommand)

        //  줌레벨 변경시 이벤트 커맨드

        #region Executing, CanExecute (MapZoomLevelChangeCommand)

        // 커맨드 메소드 : MapZoomLevelChangeCommand 실행 가능 여부
        private bool CanMapZoomLevelChange(object obj)
        {
            return true;
        }

        // 커맨드 메소드 : MapZoomLevelChangeCommand 실행
        private async void OnMapZoomLevelChange(object obj)
        {
            try
            {
                if (CanMapZoomLevelChange(obj) == false)
                {
                    return;
                }

                // The control's zoom is copied into MapZoomLevel before anything else.
                // ThemaMapUpdate and ActiveThemaMap compare theme zoom ranges against this copy,
                // not against Map.ZoomLevel.
                MapZoomLevel = Map.ZoomLevel;
                LogUtil.AddLog($"줌레벨 ={MapZoomLevel}", LogType.DEBUG, LogSrcType.PC);

                // Only a mouse-driven zoom, for example a wheel event whose args derive from
                // MouseEventArgs, recenters the map and refreshes the themes. Zoom changes raised
                // with any other parameter just record the new level.
                if (obj is MouseEventArgs)
                {
                    if (Map == null)
                    {
                        return;
                    }

                    // IsUseMapScrolling is set to the negation of IsCenterSkip in
                    // AddSuyonggaMarker. So after a marker is placed without skipping, every wheel
                    // zoom snaps the center back onto FixPoint.
                    if (IsUseMapScrolling == false) // 수용가이동후 스크롤이동 막기
                    {
                        Map.CenterPoint = FixPoint;
                    }
                    ThemaMapUpdate();
                }
            }
            catch (Exception ex)
            {
                LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
                LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
            }
        }

        #endregion Executing, CanExecute (MapZoomLevelChangeCommand)

        //  지도 마우스 클릭업 커맨드

        #region Executing, CanExecute (MapMouseLeftButtonUpCommand)

        // 커맨드 메소드 : MapMouseLeftButtonUpCommand 실행 가능 여부
        private bool CanMapMouseLeftButtonUp(object obj)
        {
            return true;
        }

        // 커맨드 메소드 : MapMouseLeftButtonUpCommand 실행
        private void OnMapMouseLeftButtonUp(object obj)
        {
            try
            {
                if (CanMapMouseLeftButtonUp(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($"마우스 클릭업: obj={obj}", LogType.DEBUG, LogSrcType.PC);

                IsBusy = true;
                if (obj is MouseButtonEventArgs e)
                {
                    // The click is turned from a control-relative screen point into map
                    // coordinates. On a CoordPoint, Y holds latitude and X holds longitude, which
                    // is why GetY is read for lat.
                    Point p = e.GetPosition(Map); // 마우스 포지션
                    CoordPoint mapPoints = Map.ScreenPointToCoordPoint(p);
                    double lat = mapPoints.GetY();
                    double lng = mapPoints.GetX();

                    LogUtil.AddLog($"Map Click Point={p}/mapPoint={mapPoints}/Source={e.Source}", LogType.DEBUG, LogSrcType.PC);

                    //항목 선택 모드로 되어 있을 때
                    if (IsUseGisLayerAttributeView && ActiveLayerList.IsNullOrEmpty() == false)
                    {
                        CoordPoint targetPoint = Map.ScreenPointToCoordPoint(e.GetPosition(Map));
                        double minX = 0.00003;
                        double minY = 0.00003;
                        double maxX = 0.00003;
                        double maxY = 0.00003;

                        // The box extends 0.00003 in each direction from the click. For example, a
                        // click at X=127.00000, Y=37.50000 yields minX 126.99997, minY 37.49997,
                        // maxX 127.00003, maxY 37.50003, a square 0.00006 on each side.
                        SelectFeature(targetPoint, targetPoint.GetX() - minX, targetPoint.GetY() - minY, targetPoint.GetX() + maxX, targetPoint.GetY() + maxY);
                    }
                }

                // SelectFeature is async void, so it returns at its first await. IsBusy is cleared
                // here while the layer queries are still running.
                IsBusy = false;
            }
            catch (Exception ex)
            {
                IsBusy = false;
                LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
                LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
            }
        }

        #endregion Executing, CanExecute (MapMouseLeftButtonUpCommand)

        //  지도 마우스 캡처 상실

        #region Executing, CanExecute (MapLostMouseCaptureCommand)

        // 커맨드 메소드 : MapLostMouseCaptureCommand 실행 가능 여부
        private bool CanMapLostMouseCapture(object obj)
        {
            return true;
        }

        // 커맨드 메소드 : MapLostMouseCaptureCommand 실행
        private async void OnMapLostMouseCapture(object obj)
        {
            try
            {
                if (CanMapLostMouseCapture(obj) == false)
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
                LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
            }
        }

        #endregion Executing, CanExecute (MapLostMouseCaptureCommand)

        //  지도 마우스 우클릭

        #region Executing, CanExecute (MapMouseRightButtonDownCommand)

        // 커맨드 메소드 : MapMouseRightButtonDownCommand 실행 가능 여부
        private bool CanMapMouseRightButtonDown(object obj)
        {
            return true;
        }

        // 커맨드 메소드 : MapMouseRightButtonDownCommand 실행
        private void OnMapMouseRightButtonDown(object obj)
        {
            try
            {
                if (CanMapMouseRightButtonDown(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($"마우스 우클릭: obj={obj}", LogType.DEBUG, LogSrcType.PC);

                if (obj is MouseButtonEventArgs e)
                {
                    Point point = e.GetPosition(Map); // 맵 컨트롤의 클릭한 화면 포지션
                    CoordPoint mapPoints = Map.ScreenPointToCoordPoint(point); // 좌표 포지션
                    double lat = mapPoints.GetY();
                    double lng = mapPoints.GetX();

                    LogUtil.AddLog($"Map Click Point={point}/mapPoint={mapPoints}/Source={e.Source}", LogType.DEBUG, LogSrcType.PC);

                    // Only the screen position is kept. OnMapContextMenu converts it to map
                    // coordinates when a menu item is chosen, using the map's view at that moment.
                    MouseClickPoint = point;
                }
            }
            catch (Exception ex)
            {
                LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
                LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
            }
        }

        #endregion Executing, CanExecute (MapMouseRightButtonDownCommand)

        //  지도 마우스 더블 클릭

        #region Executing, CanExecute (MapMouseDoubleClickCommand)

        // 커맨드 메소드 : MapMouseDoubleClickCommand 실행 가능 여부
        private bool CanMapMouseDoubleClick(object obj)
        {
            return true;
        }

        // 커맨드 메소드 : MapMouseDoubleClickCommand 실행
        private async void OnMapMouseDoubleClick(object obj)
        {
            try
            {
                if (CanMapMouseDoubleClick(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog("맵 마우스 더블클릭", LogType.DEBUG, LogSrcType.PC);

                if (obj is MouseButtonEventArgs e)
                {
                    Point p = e.GetPosition(Map); // 맵 컨트롤의 클릭한 화면 포지션
                    CoordPoint mapPoints = Map.ScreenPointToCoordPoint(p); // 좌표 포지션
                    double lat = mapPoints.GetY();
                    double lng = mapPoints.GetX();

                    LogUtil.AddLog($"Map Click Point={p}/mapPoint={mapPoints}/Source={e.Source}", LogType.DEBUG, LogSrcType.PC);
                }
            }
            catch (Exception ex)
            {
                LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
                LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
            }
        }

        #endregion Executing, CanExecute (MapMouseDoubleClickCommand)

        //  지도 컨텍스트 메뉴

        #region Executing, CanExecute (MapContextMenuCommand)

        // 커맨드 메소드 : MapContextMenuCommand 실행 가능 여부
        private bool CanMapContextMenu(object obj)
        {
            return true;
        }

        // 컨텍스트 항목을 추가하는 메서드
        private void OnMapContextMenu(object obj)
        {
            try
            {
                if (CanMapContextMenu(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($"컨텍스트 메뉴: obj={obj}", LogType.DEBUG, LogSrcType.PC);

                IsBusy = true;

                // The conversion uses the point saved by the last right-button-down, not the
                // position of the menu item. Every coordinate action below therefore works on the
                // spot that was right-clicked.
                CoordPoint mapPoints = Map.ScreenPointToCoordPoint(MouseClickPoint); // 좌표 포지션
                double lat = mapPoints.GetY();
                double lng = mapPoints.GetX();

                if (obj is MapContextMenuActionType actionType)
                {
                    // Action types without a case here do nothing. The method still reaches IsBusy
                    // = false.
                    switch (actionType)
                    {
                        case MapContextMenuActionType.RoadView:
                            RoadViewCommand.Execute((lat, lng));
                            break;

                        case MapContextMenuActionType.ShowAddress:
                            ShowAddressCommand.Execute((lat, lng));
                            break;

                        case MapContextMenuActionType.CheckElevation:
                            CheckElevationCommand.Execute((lat, lng));
                            break;

                        case MapContextMenuActionType.LocationReset:
                            // Reset is passed null and ignores the converted lat and lng.
                            LocationResetCommand.Execute(null);
                            break;

                        case MapContextMenuActionType.RemoveItem:
                            // Address and elevation annotations are both added to
                            // ContextMenuLayerData. RemoveItem therefore removes every annotation
                            // of either kind at once.
                            ContextMenuLayerData?.Items.Clear();
                            break;
                    }
                }

                IsBusy = false;
            }
            catch (Exception ex)
            {
                IsBusy = false;
                LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
                LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
            }
        }

        #endregion Executing, CanExecute (MapContextMenuCommand)

        //  Command - 로드뷰, 주소보기, 표고확인, 위치초기화 => 이벤트 핸들러가 아닌 컨텍스트 항목과 바인딩되는 커맨드

        #region Executing, CanExecute (RoadViewCommand) - 컨텍스트 메뉴 바인딩 : 로드뷰

        // 커맨드 메소드 : RoadViewCommand 실행 가능 여부
        private bool CanRoadView((double Latitude, double Longitude) obj)
        {
            return true;
        }

        // 커맨드 메소드 : RoadViewCommand 실행
        private void OnRoadView((double Latitude, double Longitude) obj)
        {
            try
            {
                if (CanRoadView(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($"로드뷰 obj={obj}", LogType.DEBUG, LogSrcType.PC);
                IsBusy = true;

                // -------------------  WebView2 구연

                string RoadViewUrl = $"http://roadview.example:7021/RoadView.html?xPoint={obj.Longitude}&yPoint={obj.Latitude}";
                // The query string gets longitude as xPoint and latitude as yPoint. The same URL
                // string goes to the view model's constructor and to its LoadAsync call.
                RoadViewModel roadViewModel = new RoadViewModel(RoadViewUrl, this);
                // ShowWindowAsync is not awaited, so this method resets IsBusy without waiting for
                // the window. The callback loads the page and passes the handler's name as a
                // caller tag.
                NewWindow.ShowWindowAsync<RoadViewDialog, RoadViewModel>(() => roadViewModel, async (vm) =>
                {
                    await vm.LoadAsync(RoadViewUrl, nameof(OnRoadView));
                });

                IsBusy = false;
            }
            catch (Exception ex)
            {
                IsBusy = false;
                LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
                LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
            }


        }

        #endregion Executing, CanExecute (RoadViewCommand)

        #region Executing, CanExecute (ShowAddressCommand) - 컨텍스트 메뉴 바인딩 : 주소보기

        // 커맨드 메소드 : ShowAddressCommand 실행 가능 여부
        private bool CanShowAddress((double Latitude, double Longitude) obj)
        {
            return true;
        }

        // 커맨드 메소드 : ShowAddressCommand 실행
        private async void OnShowAddress((double Latitude, double Longitude) obj)
        {
            try
            {
                if (CanShowAddress(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($"주소 보기 obj={obj}", LogType.DEBUG, LogSrcType.PC);
                IsBusy = true;

                // AddAddressMarker is async void and returns at its first await. A failed lookup
                // is caught and shown inside that method, so this catch block never sees it.
                AddAddressMarker(obj.Latitude, obj.Longitude);

                IsBusy = false;
            }
            catch (Exception ex)
            {
                IsBusy = false;
                LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
                LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
            }
        }

        #endregion Executing, CanExecute (ShowAddressCommand)

        #region Executing, CanExecute (CheckElevationCommand) - 컨텍스트 메뉴 바인딩 : 표고확인

        // 커맨드 메소드 : CheckElevationCommand 실행 가능 여부
        private bool CanCheckElevation((double Latitude, double Longitude) obj)
        {
            return true;
        }

        // 커맨드 메소드 : CheckElevationCommand 실행
        private void OnCheckElevation((double Latitude, double Longitude) obj)
        {
            try
            {
                if (CanCheckElevation(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($"표고확인 obj={obj}", LogType.DEBUG, LogSrcType.PC);
                IsBusy = true;

                // Works like the address case. The elevation request continues after this line
                // returns, and any failure is reported by AddAltitudeMarker's own alert.
                AddAltitudeMarker(obj.Latitude, obj.Longitude);

                IsBusy = false;
            }
            catch (Exception ex)
            {
                IsBusy = false;
                LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
                LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
            }
        }

        #endregion Executing, CanExecute (CheckElevationCommand)

        #region Executing, CanExecute (LocationResetCommand) - 컨텍스트 메뉴 바인딩 : 위치초기화

        // 커맨드 메소드 : LocationResetCommand 실행 가능 여부
        private bool CanLocationReset(object obj)
        {
            return true;
        }

        // 커맨드 메소드 : LocationResetCommand 실행
        private void OnLocationReset(object obj)
        {
            try
            {
                if (CanLocationReset(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($"위치초기화 obj={obj}", LogType.DEBUG, LogSrcType.PC);
                IsBusy = true;

                // 고정 좌표값으로 다시 이동
                if (FixPoint != null && FixPoint.Latitude != 0 && FixPoint.Longitude != 0)
                {
                    // The zoom of 15 matches the starting zoom set in EnvironmentSetup. A FixPoint
                    // with either coordinate exactly 0 is treated as unset and leaves the view
                    // unchanged.
                    Map.CenterPoint = FixPoint;
                    Map.ZoomLevel = 15;
                }


                IsBusy = false;
            }
            catch (Exception ex)
            {
                IsBusy = false;
                LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
                LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
            }
        }

        #endregion Executing, CanExecute (LocationResetCommand)

        #endregion Method (externel-command-methods)


        #region Method (inside-command-none-methods)

        /// <summary>
        ///  수용가 정보 요청전 주소정보: ViewModel 속성에 설정
        /// </summary>
        public void AddSuyonggaMarker(MapSuyonggaInfo info, bool IsCenterSkip = false)
        {
            // The order matters. The customer layer is cleared first, so only one marker remains.
            // The scroll flag and FixPoint are set before the marker is added, so the next wheel
            // zoom centers on this point. The image margin of -18.5 and -35 places the map
            // location 18.5 px right of and 35 px below the image's top-left corner. A null info
            // throws inside the try block and ends up in the alert.
            try
            {
                // 위경도 추출
                GeoPoint point = new(info.Lat, info.Lon);

                // 수용가 정보 저장
                this.SelectedSuyongga = info;

                // 지도의 모든 요소 지우기
                SuyonggaLayerData?.Items.Clear();

                // 지도스크롤 이동 한번 막기
                IsUseMapScrolling = !IsCenterSkip;
                // 수용가 고정 요소 추가
                FixPoint = point;

                // 지도의 좌표에 이미지 추가
                Image image = new Image
                {
                    Margin = new Thickness(-18.5, -35, 0, 0),
                    Source = _resourceDictionary["SuyonggaLocationPointMarkerImage"] as System.Windows.Media.Imaging.BitmapImage
                };

                // 가운데 경위도에 이미지 추가
                MapCustomElement mapCustomElement = new MapCustomElement
                {
                    Content = image,
                    Location = point
                };


                // 수용가 아이템 지도에 추가 
                SuyonggaLayerData?.Items.Add(mapCustomElement);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
                // The user sees a short localized message with the exception text, while the full
                // stack trace goes only to the log.
                LogStr = "위치지도 설정 실패\r\n" + ex.Message;
                DialogManager.Alert(Overlay, LogStr);
            }
        }


        /// <summary>
        /// Replaces all customer markers with one marker per item, using the same image and offset
        /// as AddSuyonggaMarker. It leaves FixPoint, SelectedSuyongga and the scroll flag
        /// unchanged. An empty sequence just clears the layer. A null sequence throws when
        /// enumerated and is reported through the alert.
        /// </summary>
        public void AddSuyonggaMarkers(IEnumerable<MapSuyonggaInfo> infos)
        {
            try
            {
                // 지도의 모든 요소 지우기
                SuyonggaLayerData?.Items.Clear();

                // Each item gets its own Image and MapCustomElement, because a single WPF element
                // cannot be shown in more than one place.
                foreach (var info in infos)
                {
                    // 위경도 추출
                    GeoPoint point = new(info.Lat, info.Lon);

                    // 지도의 좌표에 이미지 추가
                    Image image = new Image
                    {
                        Margin = new Thickness(-18.5, -35, 0, 0),
                        Source = _resourceDictionary["SuyonggaLocationPointMarkerImage"] as System.Windows.Media.Imaging.BitmapImage
                    };

                    // 가운데 경위도에 이미지 추가
                    MapCustomElement mapCustomElement = new MapCustomElement
                    {
                        Content = image,
                        Location = point
                    };

                    // 수용가 아이템 지도에 추가 
                    SuyonggaLayerData?.Items.Add(mapCustomElement);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
                LogStr = Res.map_GetAltitudeInfoFailed + "\r\n" + ex.Message;
                DialogManager.Alert(Overlay, LogStr);
            }
        }

        /// <summary>
        ///  주소보기 상세 정보 배치하기
        /// </summary>
        private async void AddAddressMarker(double lat, double lon)
        {
            try
            {
                // GetAddress returns a pair: Item1 becomes the old-type address and Item2 the
                // new-type address on the annotation. The annotation is built only after the await
                // completes.
                Tuple<string, string> address = await GetAddress(lat, lon);
                var adressAnnotation = new UcAdressAnnotation();
                adressAnnotation.OldTypeAddress = address.Item1;
                adressAnnotation.NewTypeAddress = address.Item2;
                adressAnnotation.Margin = new Thickness(-16, -36, 0, 0);

                MapCustomElement mapCustomElement_Adress = new MapCustomElement
                {
                    Content = adressAnnotation,
                    Location = new GeoPoint { Latitude = lat, Longitude = lon }
                };
                // Annotations pile up on ContextMenuLayerData with each request. Only the
                // RemoveItem menu action clears them.
                ContextMenuLayerData?.Items.Add(mapCustomElement_Adress);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
                LogStr = Res.map_GetAddrsyviZaFailed + "\r\n" + ex.Message;
                DialogManager.Alert(Overlay, LogStr);
            }
        }

        /// <summary>
        ///  표고확인 상세 정보 배치하기
        /// </summary>
        private async void AddAltitudeMarker(double lat, double lon)
        {
            try
            {
                var almostAnnotation = new UcAltitudeAnnotation();
                // The annotation is created before the elevation request, but it is only added to
                // the map after the value comes back. The unit text is always set to "m".
                var alti = await GetAlititude(lat, lon);
                almostAnnotation.Altitude = alti;
                almostAnnotation.Unit = "m";
                almostAnnotation.Margin = new Thickness(-16, -36, 0, 0);

                MapCustomElement mapCustomElement_Adress = new MapCustomElement
                {
                    Content = almostAnnotation,
                    Location = new GeoPoint { Latitude = lat, Longitude = lon }
                };
                ContextMenuLayerData?.Items.Add(mapCustomElement_Adress);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
                LogStr = Res.map_GetAltitudeInfoFailed + "\r\n" + ex.Message;
                DialogManager.Alert(Overlay, LogStr);
            }
        }

        #region Command (ThemaMap)

        /// <summary>
        /// The zoom prompt appears only when the target is being checked and the current zoom lies
        /// outside [WmsMinZoomLevel, WmsMaxZoomLevel]. Answering yes always moves to the minimum,
        /// even when the zoom was above the range. For example, with a range of 12 to 18, a zoom of
        /// 10 or of 19 both go to 12. The list is stored and refreshed whatever the answer.
        /// </summary>
        public void ActiveThemaMap(ThemeLayerInfo target, List<ThemeLayerInfo> list)
        {
            try
            {
                if (target.IsChecked)
                {
                    // 테마지도 보이는 줌임계치 레벨보다 큰경우 경고창
                    if (MapZoomLevel > target.WmsMaxZoomLevel || MapZoomLevel < target.WmsMinZoomLevel)
                    {
                        var result = DialogManager.Confirm(Overlay, "  축척변경\r\n   -테마지도가 보이는 최소 축적으로 이동하시겠습니까?");
                        if (result == DialogReturnType.YES)
                        {
                            MapZoomLevel = target.WmsMinZoomLevel;
                        }
                    }
                }

                // The given list replaces ThemeLayerInfoList as a whole. ThemaMapUpdate then
                // reconciles the stored images against it.
                ThemeLayerInfoList = list;
                ThemaMapUpdate();
            }
            catch (Exception ex)
            {
                DialogManager.Alert(Overlay, ex.Message);
                LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
                LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
            }
        }

        // 목록에 있는 테마레이어 갱신
        public void ThemaMapUpdate()
        {
            try
            {
                // Each theme layer is linked to at most one image element, which is found by
                // reference through its Tag. A null ThemeLayerInfoList throws here and is only
                // logged.
                foreach (var themeLayer in ThemeLayerInfoList)
                {
                    // The as cast gives null both when no element carries this layer as its Tag
                    // and when the match is not a MapCustomElement. The checked branch then
                    // creates a new element.
                    MapCustomElement mapItem = ThemaMapLayerStorage.Items.Where(c => c.Tag == themeLayer).FirstOrDefault() as MapCustomElement;

                    if (themeLayer.IsChecked)
                    {
                        // 보여지는 최대이내의 경우 로드 시작
                        if (MapZoomLevel <= themeLayer.WmsMaxZoomLevel && MapZoomLevel >= themeLayer.WmsMinZoomLevel)
                        {
                            // 활성화된 테마지도에 추가
                            if (mapItem == null)
                            {
                                // Stretch.Fill fits the returned image to the element.
                                // IsHitTestVisible false lets mouse events go through to the map
                                // underneath.
                                mapItem = new MapCustomElement { Content = new System.Windows.Controls.Image { Stretch = System.Windows.Media.Stretch.Fill, IsHitTestVisible = false }, Tag = themeLayer };
                                ThemaMapLayerStorage.Items.Add(mapItem);
                            }

                            // 좌표계를 EPSG:5179에서 EPSG:4326로 바꿔줘야 하는 이유 와 방법 => https://www.vworld.kr/dev/v4dv_wmsguide2_s001.do
                            // 요청 URL 생성 (EPSG:4326 = WGS84 좌표계)
                            string wmsUrlTemplate = "https://api.vworld.kr/req/wms?key=YOUR_VWORLD_API_KEY&" +
                                "domain=https://play.google.com/store/apps/details?id=app.example.mobile&pcampaignid=web_share&" +
                                "service=WMS&version=1.3.0&request=GetMap&" +
                                "layers={6}&bbox={0},{1},{2},{3}&width={4}&height={5}&format=image/png&crs=EPSG:4326";

                            // WMS 1.3.0 with EPSG:4326 reads the bbox latitude first, so it is
                            // passed as minLat, minLon, maxLat, maxLon: bottom and left come from
                            // BottomRight.Latitude and TopLeft.Longitude, top and right from
                            // TopLeft.Latitude and BottomRight.Longitude. Width and height are the map's
                            // current pixel size, so the returned image covers the visible
                            // viewport exactly and Stretch.Fill maps it one to one.
                            string wmsUrl = String.Format(wmsUrlTemplate, _currentViewPort.BottomRight.Latitude
                                                                        , _currentViewPort.TopLeft.Longitude
                                                                        , _currentViewPort.TopLeft.Latitude
                                                                        , _currentViewPort.BottomRight.Longitude
                                                                        , (int)Map.ActualWidth
                                                                        , (int)Math.Floor(Map.ActualHeight)
                                                                        , (themeLayer.WmsName?.ToLower()));
                            // 이미지 업데이트
                            SetThemeLayerImageSource(mapItem, wmsUrl);
                        }
                        // The visibility check repeats the zoom range test. An element that was
                        // created earlier stays in storage while out of range and is only hidden,
                        // so it reappears when the zoom comes back. Its image is refetched only
                        // while the zoom is in range.
                        if (mapItem != null)
                        {
                            if (MapZoomLevel <= themeLayer.WmsMaxZoomLevel && MapZoomLevel >= themeLayer.WmsMinZoomLevel)
                            {
                                mapItem.Visible = true;
                            }
                            else
                            {
                                mapItem.Visible = false;
                            }
                        }
                    }
                    else
                    {
                        if (mapItem != null)
                        {
                            // Unchecking a layer drops its pending image request entry and its
                            // element. Checking it again creates a fresh element on the next
                            // update.
                            imageSourceRequestDict.Remove(mapItem);
                            ThemaMapLayerStorage.Items.Remove(mapItem);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
        }
        #endregion Command (ThemaMap)

        // GIS 레이어 선택모드
        public void LayerAttitudeViewModeChange(bool IsUse)
        {
            try
            {
                // Going through the property setter also switches the map cursor between Help and
                // Arrow.
                IsUseGisLayerAttributeView = IsUse;
            }
            catch (Exception ex)
            {
                LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
                LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
            }
        }

        /// <summary>
        /// Each active layer is queried with a throwaway vector layer. The returned KML items
        /// become GisShapeFeatureInfo entries with the click point, the parsed coordinates and a
        /// converted attribute map. If any hits exist, they all appear in one property dialog.
        /// Layers are awaited one after another, so a slow layer delays the ones that follow. The
        /// dialog only opens after every layer has been processed.
        /// </summary>
        private async void SelectFeature(CoordPoint points, double minX, double minY, double maxX, double maxY)
        {
            try
            {
                LayerInfo row = null;
                List<GisShapeFeatureInfo> gisinfolist = new List<GisShapeFeatureInfo>();
                int ItemCount = 0;
                foreach (LayerInfo _row in ActiveLayerList)
                {
                    int KmlIndex = 0;
                    row = _row;

                    // A null entry ends the whole method, not only this iteration. Later layers
                    // are not queried and no dialog is shown.
                    if (row == null)
                        return;

                    // The temporary layer is never added to Map. It exists only so the adapter can
                    // parse the response.
                    var vectorLayer = new VectorLayer
                    {
                        Data = new QuarelixMapKmlDataAdapter
                        {
                            IsTransparencyBackground = true,
                            IsFirstLoad = false
                        }
                    };

                    QuarelixMapKmlDataAdapter adapter = vectorLayer.Data as QuarelixMapKmlDataAdapter;
                    // The format arguments are, in order, the layer name, 0, and then minX, minY,
                    // maxX, maxY.
                    string url = string.Format(WfsBBoxUrl, row.TargetLayerName, 0, minX, minY, maxX, maxY);
                    // The bool result is not read. A failed load shows up only as an adapter with
                    // no display items.
                    await LoadLayerInfoGIS(adapter, url);

                    if (adapter.DisplayItems.Count() == 0)
                    {
                        ItemCount++;
                    }
                    else
                    {
                        foreach (MapItem mapObject in adapter.DisplayItems)
                        {
                            Dictionary<string, string> dict = new Dictionary<string, string>();
                            GisShapeFeatureInfo info = new GisShapeFeatureInfo();
                            info.LayerInfo = row;
                            info.MapObjectItem = mapObject;
                            info.LocationPoint = points;
                            foreach (MapItemAttribute attribute in mapObject.Attributes)
                            {
                                if (attribute.Name == "coordinates")
                                {
                                    // The value is parsed as space-separated "x,y" pairs. For
                                    // example, "127.1,37.5 127.2,37.6" gives two points, (127.1,
                                    // 37.5) and (127.2, 37.6).
                                    string[] GroupPoints = attribute.Value.ToString().Split(' ');
                                    List<System.Windows.Point> points1 = new List<System.Windows.Point>();
                                    foreach (string item in GroupPoints)
                                    {
                                        var pointstrs = item.Split(',');
                                        points1.Add(new System.Windows.Point { X = double.Parse(pointstrs[0]), Y = double.Parse(pointstrs[1]) });
                                    }

                                    info.CoordiList = points1;
                                }
                                else if (attribute.Name == "LAYER")
                                {

                                }
                                else
                                {

                                    // Keys and values are passed through the conversion helpers
                                    // together with the partly built info. LAYER attributes,
                                    // handled by the empty branch above, never reach the
                                    // dictionary.
                                    string key = GisAttKeyConvert(info, attribute.Name);
                                    string value = GisAttValueConvert(info, attribute.Name, attribute.Value.ToString());
                                    // Duplicate keys do not throw. Suppose attributes A and B both
                                    // convert to key K: A is stored under K, and B is stored under
                                    // its raw name with its unconverted value. A third attribute
                                    // that also maps to K, and whose raw name is already present,
                                    // is dropped.
                                    if (!dict.ContainsKey(key))
                                    {
                                        dict.Add(key, value);
                                    }
                                    else if (!dict.ContainsKey(attribute.Name))
                                    {
                                        dict.Add(attribute.Name, attribute.Value.ToString());
                                    }
                                }
                                // This test is separate from the chain above, so FTR_IDN is both
                                // stored in the dictionary and used for the name and object code.
                                // With DisplayName "Valve" and FTR_IDN 42, the name becomes "Valve
                                // 42".
                                if (attribute.Name == "FTR_IDN")
                                {
                                    info.DisplayName = row.DisplayName + " " + attribute.Value.ToString();

                                    info.ObjectCode = attribute.Value.ToString();
                                }
                            }
                            // Features without FTR_IDN fall back to the layer's display name, or
                            // to an empty string when that is null.
                            if (info.DisplayName.IsNullOrEmpty())
                            {
                                info.DisplayName = row.DisplayName ?? "";
                            }

                            info.AttList = dict;

                            gisinfolist.Add(info);

                            KmlIndex++;
                        }
                        ItemCount++;
                    }
                }

                // When nothing was hit, no dialog is opened and the click simply has no effect.
                if (gisinfolist.Any() == false)
                {
                    return;
                }

                var viewModel = new LayerPropertyViewModel(this);
                // The dialog's view model gets this instance as its parent. The collected list and
                // the method name are passed to LoadAsync once the window exists.
                NewWindow.ShowWindowAsync<LayerPropertyDialog, LayerPropertyViewModel>(() => viewModel, async (vm) => await vm.LoadAsync(gisinfolist, nameof(SelectFeature)));
            }
            catch (Exception ex)
            {
                LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
                LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
            }
        }

        /// <summary>
        /// The whole response is downloaded as a string and re-encoded as UTF-8 bytes in a
        /// MemoryStream for the adapter's stream loader. It returns true once loading finishes, and
        /// false for an HTTP failure or any other exception. Failures go to the console, not to
        /// LogUtil.
        /// </summary>
        public async Task<bool> LoadLayerInfoGIS(KmlFileDataAdapter adapter, string url)
        {
            try
            {
                //GIS서버에서 KML 파일 다운로드
                var xmlData = await _httpClient.GetStringAsync(url);

                //스트림으로 변환
                using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(xmlData)))
                {
                    adapter.LoadFromStream(stream);
                    return true;
                }
            }
            catch (HttpRequestException ex)
            {
                Console.WriteLine($"HTTP 오류: {ex.Message}");
                return false;
            }
            catch (Exception ex)
            {
                Console.WriteLine($"오류 발생: {ex.Message}");
                return false;
            }
        }

        /// <summary>
        /// 지도 업데이트 :  Xmap 컨트롤 비용이 큼
        /// </summary>
        public void UpdateMap(ObservableCollection<LayerInfo> layerlist, GisPipeLayerType type = GisPipeLayerType.BASE)
        {
            try
            {
                if (Map == null)
                    return;

                // ActiveLayerList is kept in step with Map.Layers: an item is added to the list
                // exactly when its image layer is added to the map, and removed when that layer is
                // removed.
                foreach (var item in layerlist)
                {
                    if (item.IsChecked)
                    {
                        var name = item.TargetLayerName;
                        // The two pipe layers are rebuilt on every call, even when they are
                        // already shown. This lets type change the tile layer name: DEP, DIP, YMD
                        // and TYPE append "_DEP", "_DIP", "_YMD" and "_KIND", while BASE and any
                        // other value keep the plain name. For example, "N" with DIP becomes
                        // "N_DIP".
                        if (item.BaseLayerKey == GisBaseLayerKey.MAP__PIPE_LINE.ToString() || item.BaseLayerKey == GisBaseLayerKey.MAP__PIPE_SUPPLY_LINE.ToString())
                        {
                            if (Map.Layers.Contains(item.ImageLayer))
                            {
                                Map.Layers.Remove(item.ImageLayer);
                                ActiveLayerList.Remove(item);
                            }
                            item.ImageLayer = null;
                            switch (type)
                            {
                                case GisPipeLayerType.DEP:
                                    name += "_DEP";
                                    break;
                                case GisPipeLayerType.DIP:
                                    name += "_DIP";
                                    break;
                                case GisPipeLayerType.YMD:
                                    name += "_YMD";
                                    break;
                                case GisPipeLayerType.TYPE:
                                    name += "_KIND";
                                    break;
                                default:
                                    break;
                            }
                        }
                        // Other checked layers reuse their existing ImageLayer. Only a missing
                        // layer, or a pipe layer just cleared above, gets a new tile provider.
                        if (item.ImageLayer == null)
                        {
                            var imageProvider = new QuarelixMapDataProvider(new QuarelixMapTileSource(name, true) { UrlTemplate = TmsUrl });
                            // Tiles for this layer are requested one at a time, with up to three
                            // attempts each.
                            imageProvider.RequestOptions = new TileImageRequestOptions { ParallelRequestCount = 1, Timeout = 1, MaxAttemptsCount = 3 };
                            item.ImageLayer = new ImageLayer();
                            // Parentheses are stripped from the display name when naming the
                            // layer. For example, "Pipe (A)" becomes "Pipe A".
                            item.ImageLayer.Name = item.DisplayName.Replace("(","").Replace(")","");
                            item.ImageLayer.DataProvider = imageProvider;
                        }
                        if (!Map.Layers.Contains(item.ImageLayer))
                        {
                            Map.Layers.Add(item.ImageLayer);
                            // Counting rises each time the layer is added to the map. Because pipe
                            // layers are removed and added again, it rises on every call while
                            // they stay checked.
                            item.Counting++;
                            ActiveLayerList.Add(item);
                        }
                    }
                    else
                    {
                        // An unchecked item is detached and its ImageLayer nulled only if that
                        // layer is on the map. A layer that exists but is off the map is left as
                        // it is.
                        if (item.ImageLayer != null)
                        {
                            if (Map.Layers.Contains(item.ImageLayer))
                            {
                                Map.Layers.Remove(item.ImageLayer);
                                item.ImageLayer = null;
                                ActiveLayerList.Remove(item);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
                LogStr = Res.map_GetAltitudeInfoFailed + "\r\n" + ex.Message;
            }
        }

        /// <summary>
        /// 선택된 항목 레이어 지우기
        /// </summary>
        public void SelectedFeatureLayerRefresh()
        {
            try
            {
                // The layer is taken off the map before its storage is emptied. Nulling the field
                // makes the next selection build a fresh layer. If Data is not a MapItemStorage,
                // the as cast gives null, the clear throws, and the error is logged.
                if (Map.Layers.Contains(SelectedFeatureLayer))
                    Map.Layers.Remove(SelectedFeatureLayer);

                if (SelectedFeatureLayer != null)
                {
                    (SelectedFeatureLayer.Data as MapItemStorage).Items.Clear();
                    SelectedFeatureLayer = null;
                }
            }
            catch (Exception ex)
            {
                LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
                LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
            }
        }


        /// <summary>
        /// 그리드 (이벤트) : 그리드 자료 선택
        /// </summary>
        public void SelectedFeatureLayerSelectedChanged(LayerPropertyViewModel vm)
        {
            try
            {
                //이전 선택 항목을 클리어 한 후 
                SelectedFeatureLayerRefresh();
                // The previous highlight is removed before the null checks, so passing null or an
                // empty selection just clears the highlight.
                if (vm == null)
                    return;
                if (vm.SelectedGisAttributeInfo == null)
                    return;
                // Right after the refresh this field is null, so each call builds a new layer with
                // selection and highlighting disabled.
                if (SelectedFeatureLayer == null)
                {
                    SelectedFeatureLayer = new VectorLayer();
                    SelectedFeatureLayer.Data = new MapItemStorage();
                    SelectedFeatureLayer.EnableSelection = false;
                    SelectedFeatureLayer.EnableHighlighting = false; // MapZoomLevel, toolTip문제 해결 
                }

                var store = SelectedFeatureLayer.Data as MapItemStorage;

                // Small-block and business areas are drawn at 0.1 opacity. All other layers have
                // their shape titles turned off.
                if (vm.SelectedGisAttributeInfo.LayerInfo.BaseLayerKey == GisBaseLayerKey.MAP__SMALL_BLOCK_AREA.ToString() || vm.SelectedGisAttributeInfo.LayerInfo.BaseLayerKey == GisBaseLayerKey.MAP__BUSINESS_AREA.ToString())
                {
                    SelectedFeatureLayer.Opacity = 0.1; //토지 건물은 따로 지형지물 선택기능 추가 2025.04.08                    
                }
                else
                {
                    SelectedFeatureLayer.ShapeTitleOptions = null;
                }

                if (Map.Layers.Contains(SelectedFeatureLayer) == false)
                    Map.Layers.Add(SelectedFeatureLayer);

                // The selected polyline object itself is recolored red with a stroke width of 2,
                // not a copy of it. The same item held by the feature info keeps these colors.
                if (vm.SelectedGisAttributeInfo.MapObjectItem is MapPolyline mapItem)
                {
                    mapItem.Fill = Brushes.Red;
                    mapItem.Stroke = Brushes.Red;
                    mapItem.StrokeStyle = new StrokeStyle { Thickness = 2 }; // 도로 선택시 선 두께
                }
                // The selected item is moved into the highlight layer's storage. The recentering
                // below uses exact type checks, so other item types, including subclasses of these
                // three, are added without moving the map.
                store.Items.Add(vm.SelectedGisAttributeInfo.MapObjectItem);

                if (vm.SelectedGisAttributeInfo.MapObjectItem.GetType() == typeof(MapPolyline))
                {
                    Map.CenterPoint = (vm.SelectedGisAttributeInfo.MapObjectItem as MapPolyline).GetCenter();
                }
                else if (vm.SelectedGisAttributeInfo.MapObjectItem.GetType() == typeof(MapCustomElement))
                {
                    Map.CenterPoint = (vm.SelectedGisAttributeInfo.MapObjectItem as MapCustomElement).Location;
                }
                else if (vm.SelectedGisAttributeInfo.MapObjectItem.GetType() == typeof(MapPath))
                {
                    Map.CenterPoint = (vm.SelectedGisAttributeInfo.MapObjectItem as MapPath).GetCenter();
                }
            }
            catch (Exception ex)
            {
                LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
                LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
            }
        }

        #endregion Method (inside-command-none-methods)


        #region Method (etc)

        /// <summary>
        /// 지도 초기화 설정
        /// </summary>
        private void EnvironmentSetup()
        {
            // The zoom is set before the center. A FixPoint with either coordinate at 0, or a null
            // FixPoint, falls back to SiteMapCenterPoint.
            MapZoomLevel = 15;
            if (FixPoint != null)
            {
                if (FixPoint.Latitude != 0.0 && FixPoint.Longitude != 0.0)
                {
                    MapCenterPoint = FixPoint;
                }
                else
                {
                    // 주소 및 좌표를 고정하는 좌표값이 0일 경우 기본 중심 좌표로 설정
                    MapCenterPoint = SiteMapCenterPoint;
                }
            }
            else
            {
                MapCenterPoint = SiteMapCenterPoint;
            }
            // The zoom limits are 8 to 22, and the starting level of 15 falls inside that range.
            MapMinZoomLevel = 8;
            MapMaxZoomLevel = 22;

            // Each run builds a new base-map tile source from MapUrl and replaces
            // MainImageLayerDataPrivider with a new provider that uses it.
            var vectorProvider = new QuarelixMapTileSource() { UrlTemplate = MapUrl };
            MainImageLayerDataPrivider = new QuarelixMapDataProvider();
            MainImageLayerDataPrivider.SetTileSource(vectorProvider);

        }

        #endregion Method (misc)
    }
}
