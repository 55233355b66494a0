/*
 * Runs a 2D map control and an optional 3D map page in a WebView2, and turns map mouse and menu
 * events into drawing, lookups and overlay layers. Bound commands receive raw event arguments and
 * convert screen positions to coordinates. They then hand off to section-line and area-polygon
 * drawing, WFS attribute queries, address and altitude lookups, and device marker placement.
 * Overlay layers are created the first time they are needed and added to Map.Layers. The viewport
 * saved by the viewport-changed command is read later by MoveItem, ThemaMapUpdate and
 * DataLayerUpdate, so that command must fire before those run. The 3D page is kept in step through
 * ExecScript, and results needed by other screens leave through the TopographicalSectionChanged
 * and MapMenuLinkPopupLoaded events.
 */
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Net.Http;
using System.Net.Http.Json;
using System.Net.Security;
using System.Numerics;
using System.Reflection;
using System.Security.Authentication;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Xml.Linq;
using System.Xml.XPath;

using LanvoRix;

using FensaTia;

using CommunityToolkit.Mvvm.Input;

using DevExpress.Map;
using DevExpress.Xpf.Map;
using Microsoft.Web.WebView2.Core;

namespace AlraVio;

/// <summary>
/// Map view model that owns the overlay layers, drawing state and 3D sync for the
/// distribution-analysis map; Map itself is set only when the map-load command runs.
/// </summary>
public class QuarelixGisMapViewModel : MapBaseViewModel {
	/// <summary>
	/// Coordinate most recently added to a drawing. Both drawing methods skip a click that equals
	/// it, so the click-up that comes before a double-click does not add the same vertex twice.
	/// </summary>
	private CoordPoint _lastClickPoint;
	public CoordPoint LastClickPoint {
		get { return _lastClickPoint; }
		set { SetProperty(ref _lastClickPoint, value); }
	}

	/// <summary>
	/// WebView2 hosting the 3D page. OnMap3DLoad sets it once and ReleaseMap3D clears it;
	/// ExecScript reads the backing field and does nothing while it or its core is null.
	/// </summary>
	private Microsoft.Web.WebView2.Wpf.WebView2 _map3D;
	public Microsoft.Web.WebView2.Wpf.WebView2 Map3D {
		get { return _map3D; }
		set { SetProperty(ref _map3D, value); }
	}

	/// <summary>
	/// Set only through Map3DWidthChange; nothing in this class reads it.
	/// </summary>
	private bool _isUse3DMap = false;
	public bool IsUse3DMap {
		get { return _isUse3DMap; }
		set { SetProperty(ref _isUse3DMap, value); }
	}

	/// <summary>
	/// Layer for topographic section drawings, created on first use by SetTopographicalSectionView.
	/// It holds each drawn polyline and its numbered badge, both tagged with the section number.
	/// </summary>
	private VectorLayer _topographicalSectionLayer;
	public VectorLayer TopographicalSectionLayer {
		get { return _topographicalSectionLayer; }
		set { SetProperty(ref _topographicalSectionLayer, value); }
	}
	/// <summary>
	/// Storage behind TopographicalSectionLayer. TopographicalSectionViewClose removes items by
	/// comparing their Tag text with a section number.
	/// </summary>
	public MapItemStorage _topographicalSectionLayerStorage;
	public MapItemStorage TopographicalSectionLayerStorage {
		get { return _topographicalSectionLayerStorage; }
		set { SetProperty(ref _topographicalSectionLayerStorage, value); }
	}

	/// <summary>
	/// Layer for the area polygon used by the supply queries. SetAreaSupplySectionView creates it,
	/// or empties it when it already exists.
	/// </summary>
	private VectorLayer _areaSupplySectionLayer;
	public VectorLayer AreaSupplySectionLayer {
		get { return _areaSupplySectionLayer; }
		set { SetProperty(ref _areaSupplySectionLayer, value); }
	}
	/// <summary>
	/// Storage behind AreaSupplySectionLayer. It holds at most the current polygon, because both
	/// enabling and disabling the mode clear it.
	/// </summary>
	public MapItemStorage _areaSupplySectionLayerStorage;
	public MapItemStorage AreaSupplySectionLayerStorage {
		get { return _areaSupplySectionLayerStorage; }
		set { SetProperty(ref _areaSupplySectionLayerStorage, value); }
	}

	/// <summary>
	/// Layer for theme-map overlays, created by the two-argument ThemaMapUpdate. Each checked theme
	/// gets one image element tagged with its ThemeLayerInfo object.
	/// </summary>
	private VectorLayer _themaMapSectionLayer;
	public VectorLayer ThemaMapSectionLayer {
		get { return _themaMapSectionLayer; }
		set { SetProperty(ref _themaMapSectionLayer, value); }
	}
	/// <summary>
	/// Storage searched by Tag reference in ThemaMapUpdate. The parameterless overload throws if
	/// the layer has not been created yet, and its catch only logs the exception.
	/// </summary>
	public MapItemStorage _themaMapSectionLayerStorage;
	public MapItemStorage ThemaMapSectionLayerStorage {
		get { return _themaMapSectionLayerStorage; }
		set { SetProperty(ref _themaMapSectionLayerStorage, value); }
	}

	/// <summary>
	/// Layer for the address-search result marker. LocationMakrerInit clears it before adding, so
	/// it shows one marker at a time.
	/// </summary>
	private VectorLayer _addressLayer;
	public VectorLayer AddressLayer {
		get { return _addressLayer; }
		set { SetProperty(ref _addressLayer, value); }
	}
	/// <summary>
	/// Storage behind AddressLayer; the RemoveItem context action also clears it.
	/// </summary>
	public MapItemStorage _addressLayerStorage;
	public MapItemStorage AddressLayerStorage {
		get { return _addressLayerStorage; }
		set { SetProperty(ref _addressLayerStorage, value); }
	}
	/// <summary>
	/// Layer for the address annotations from the context menu. They build up with each lookup
	/// until RemoveItem clears them.
	/// </summary>
	private VectorLayer _contextAddressLayer;
	public VectorLayer ContextAddressLayer {
		get { return _contextAddressLayer; }
		set { SetProperty(ref _contextAddressLayer, value); }
	}
	/// <summary>
	/// Storage behind ContextAddressLayer, created inside AddressSearch only after an OK response.
	/// </summary>
	public MapItemStorage _contextAddressLayerStorage;
	public MapItemStorage ContextAddressLayerStorage {
		get { return _contextAddressLayerStorage; }
		set { SetProperty(ref _contextAddressLayerStorage, value); }
	}
	/// <summary>
	/// Layer for the customer search result marker, which is replaced on each call to
	/// SuyonggaSearchResultMarker.
	/// </summary>
	private VectorLayer _suyonggaSearchAddressLayer;
	public VectorLayer SuyonggaSearchAddressLayer {
		get { return _suyonggaSearchAddressLayer; }
		set { SetProperty(ref _suyonggaSearchAddressLayer, value); }
	}
	/// <summary>
	/// Storage behind SuyonggaSearchAddressLayer; cleared before each marker is added and by
	/// RemoveItem.
	/// </summary>
	public MapItemStorage _suyonggaSearchAddressLayerStorage;
	public MapItemStorage SuyonggaSearchAddressLayerStorage {
		get { return _suyonggaSearchAddressLayerStorage; }
		set { SetProperty(ref _suyonggaSearchAddressLayerStorage, value); }
	}
	/// <summary>
	/// Layer for altitude annotations, created by OnCheckElevation before the first lookup. The
	/// annotations build up until RemoveItem clears them.
	/// </summary>
	private VectorLayer _altitudeLayer;
	public VectorLayer AltitudeLayer {
		get { return _altitudeLayer; }
		set { SetProperty(ref _altitudeLayer, value); }
	}
	/// <summary>
	/// Storage that CheckAltitude adds to through a null-conditional call, so no annotation appears
	/// if it was never created.
	/// </summary>
	public MapItemStorage _altitudeLayerStorage;
	public MapItemStorage AltitudeLayerStorage {
		get { return _altitudeLayerStorage; }
		set { SetProperty(ref _altitudeLayerStorage, value); }
	}

	private VectorLayer _attributeLayer;
	public VectorLayer AttributeLayer {
		get { return _attributeLayer; }
		set { SetProperty(ref _attributeLayer, value); }
	}

	/// <summary>
	/// Layer of WMS image cells. Each checked data layer gets four cells, tagged
	/// "{DisplayName}_{row}_{column}", which DataLayerUpdate reuses on every refresh.
	/// </summary>
	private VectorLayer _dataLayer;
	public VectorLayer DataLayer {
		get { return _dataLayer; }
		set { SetProperty(ref _dataLayer, value); }
	}
	/// <summary>
	/// Storage behind DataLayer, searched by Tag text to find an existing cell before creating a
	/// new one.
	/// </summary>
	public MapItemStorage _dataLayerStorage;
	public MapItemStorage DataLayerStorage {
		get { return _dataLayerStorage; }
		set { SetProperty(ref _dataLayerStorage, value); }
	}

	/// <summary>
	/// Filter text appended verbatim to every data-layer WMS URL. It is replaced only on a
	/// non-view-change call to DataLayerUpdate, so pans and zooms keep the last filter.
	/// </summary>
	private string _cql_filter = string.Empty;
	public string Cql_filter {
		get { return _cql_filter; }
		set { SetProperty(ref _cql_filter, value); }
	}

	/// <summary>
	/// Finished topographic sections keyed by their number, 1 to 5. The click handlers refuse a new
	/// section at five entries, and DrawTopographicalSectionLine reuses the lowest free key.
	/// </summary>
	private Dictionary<int, TopographicalSectionChangedEventArgs> _topographySectionList = new Dictionary<int, TopographicalSectionChangedEventArgs>();

	/// <summary>
	/// Builds the KML folder from the entry assembly name. When there is no entry assembly, AppName
	/// is "" and Path.Combine skips the empty part, giving C:\QUARELIX\CLIENT\MAIN\KML.
	/// </summary>
	public QuarelixGisMapViewModel(ViewModelBase parent = null, IEnumerable<GisLayerAttMapInfo> attinfo = null, ServerCode code = ServerCode.NONE) : base(parent) {
		WhoAmI = "Gis 분포분석 지도 VM";
		ServerCD = code;
		GisLayerAttMapInfoList = attinfo;
		ExeAssembly = Assembly.GetEntryAssembly();
		AppName = (ExeAssembly?.GetName().Name) ?? "";
		AppRootDir = Path.Combine(@"C:\QUARELIX\", AppName, "CLIENT", "MAIN");
		KmlFileFolder = Path.Combine(AppRootDir, @"KML");
	}
	/// <summary>
	/// While true, left clicks add vertices to the current section line and a double-click finishes
	/// it.
	/// </summary>
	private bool _isUseTopographicalSection;
	public bool IsUseTopographicalSection {
		get { return _isUseTopographicalSection; }
		set { SetProperty(ref _isUseTopographicalSection, value); }
	}
	/// <summary>
	/// While true, clicks add polygon vertices and a double-click ends the mode but keeps the
	/// polygon.
	/// </summary>
	private bool _isUseAreaSupplySection;
	public bool IsUseAreaSupplySection {
		get { return _isUseAreaSupplySection; }
		set { SetProperty(ref _isUseAreaSupplySection, value); }
	}
	/// <summary>
	/// Turns on feature lookup at the click point and switches the map cursor to Help; turning it
	/// off restores the arrow.
	/// </summary>
	private bool _isUseGisLayerAttributeView;
	public bool IsUseGisLayerAttributeView {
		get { return _isUseGisLayerAttributeView; }
		set {
			SetProperty(ref _isUseGisLayerAttributeView, value);
			if (IsUseGisLayerAttributeView) {
				MapCursor = Cursors.Help;
			}
			else {
				MapCursor = Cursors.Arrow;

			}
		}
	}
	/// <summary>
	/// Section polyline still being drawn. It is null between sections, and
	/// DrawTopographicalSectionLine sets it back to null once a section is finished.
	/// </summary>
	private MapPolyline DrawLine;
	/// <summary>
	/// Current area polygon. It stays set after drawing ends, because the RemoteSupply methods
	/// query it.
	/// </summary>
	private MapPolygon DrawpPolygon;
	/// <summary>
	/// Device markers kept by DeviceListInit. MoveItem iterates it on every viewport change.
	/// </summary>
	private IEnumerable<DeviceInfo> _deviceList;
	public IEnumerable<DeviceInfo> DeviceList {
		get { return _deviceList; }
		set { SetProperty(ref _deviceList, value); }
	}
	/// <summary>
	/// Flags for flow-meter markers, read by MoveItem for devices inside the viewport and toggled
	/// by DeviceVisibleChange.
	/// </summary>
	private bool _isFlowDeviceVisible;
	public bool IsFlowDeviceVisible {
		get { return _isFlowDeviceVisible; }
		set { SetProperty(ref _isFlowDeviceVisible, value); }
	}
	private bool _isPressDeviceVisible;
	public bool IsPressDeviceVisible {
		get { return _isPressDeviceVisible; }
		set { SetProperty(ref _isPressDeviceVisible, value); }
	}
	private bool _isQulityDeviceVisible;
	public bool IsQulityDeviceVisible {
		get { return _isQulityDeviceVisible; }
		set { SetProperty(ref _isQulityDeviceVisible, value); }
	}
	/// <summary>
	/// Data layers last passed to DataLayerUpdate; view-change refreshes reuse them.
	/// </summary>
	private ObservableCollection<LayerInfo> _dataLayerInfos;
	public ObservableCollection<LayerInfo> DataLayerInfos {
		get { return _dataLayerInfos; }
		set { SetProperty(ref _dataLayerInfos, value); }
	}
	/// <summary>
	/// Raised when a section is finished, carrying its number and its longitude/latitude points.
	/// </summary>
	public event EventHandler<TopographicalSectionChangedEventArgs> TopographicalSectionChanged;

	protected virtual void OnTopographicalSectionChanged(TopographicalSectionChangedEventArgs args) {
		TopographicalSectionChanged?.Invoke(this, args);
	}

	/// <summary>
	/// Raised to ask the host to open a menu popup, such as device history or the area usage
	/// queries.
	/// </summary>
	public event EventHandler<MapMenuLinkPopupLoadedEventArgs> MapMenuLinkPopupLoaded;

	protected virtual void OnMapMenuLinkPopupLoaded(MapMenuLinkPopupLoadedEventArgs args) {
		MapMenuLinkPopupLoaded?.Invoke(this, args);
	}

	private RelayCommand<object> _mapLoadCommand;
	/// <summary>
	/// Every command property follows this pattern: it creates its RelayCommand on first read and
	/// caches it in the field.
	/// </summary>
	public ICommand MapLoadCommand { get { return _mapLoadCommand ?? (_mapLoadCommand = new RelayCommand<object>(OnMapLoad, CanMapLoad)); } }
	/// <summary>
	/// Refuses a MapControl that is not visible; any other parameter is allowed.
	/// </summary>
	private bool CanMapLoad(object obj) {
		if (obj is MapControl map) {
			return map.IsVisible == true;
		}
		return true;
	}
	private void OnMapLoad(object obj) {
		try {
			// Checks again here because the command can be executed directly without CanExecute
			// being asked.
			if (!CanMapLoad(obj)) return;
			LogUtil.AddLog($"MapLoad obj={obj}", LogType.INFO, LogSrcType.PC);
			IsBusy = true;
			if (obj is MapControl map) {
				Map = map;
				// Defers the zoom, center and tile-provider setup to Loaded priority, after
				// layout. IsBusy is therefore cleared before this action runs.
				Map.Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new Action(() => {
					MapZoomLevel = 15;
					MapCenterPoint = SiteMapCenterPoint;
					MapMinZoomLevel = 8;
					MapMaxZoomLevel = 22;
					// The base tile layer takes its URL template from MapUrl, and the zoom range
					// is limited to 8 through 22.
					QuarelixMapTileSource source = new QuarelixMapTileSource {
						UrlTemplate = MapUrl
					};
					MainImageLayerDataPrivider = new QuarelixMapDataProvider();
					MainImageLayerDataPrivider.SetTileSource(source);
				}));
			}
			IsBusy = false;
		}
		catch (Exception exc) {
			IsBusy = false;
			LogStr = $"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}";
			LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
		}
	}
	private RelayCommand<object> _imageLayerViewportChangedCommand;
	public ICommand ImageLayerViewportChangedCommand { get { return _imageLayerViewportChangedCommand ?? (_imageLayerViewportChangedCommand = new RelayCommand<object>(OnImageLayerViewportChanged, CanImageLayerViewportChanged)); } }
	private bool CanImageLayerViewportChanged(object obj) {
		return true;
	}
	private void OnImageLayerViewportChanged(object obj) {
		try {
			if (!CanImageLayerViewportChanged(obj)) return;
			IsBusy = true;
			if (obj is ViewportChangedEventArgs e) {
				// Saves the viewport for MoveItem(null), ThemaMapUpdate and DataLayerUpdate, which
				// have no event arguments of their own.
				_currentViewPort = e;
				MoveItem(e);
			}
			IsBusy = false;
		}
		catch (Exception exc) {
			IsBusy = false;
			LogStr = $"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}";
			LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
		}
	}
	private RelayCommand<object> _mapZoomLevelChangeCommand;
	public ICommand MapZoomLevelChangeCommand { get { return _mapZoomLevelChangeCommand ?? (_mapZoomLevelChangeCommand = new RelayCommand<object>(OnMapZoomLevelChange, CanMapZoomLevelChange)); } }
	private bool CanMapZoomLevelChange(object obj) {
		return true;
	}
	private async void OnMapZoomLevelChange(object obj) {
		try {
			if (!CanMapZoomLevelChange(obj)) return;
			// Copies the control's zoom into MapZoomLevel before the branch, so a call with null,
			// as from SelectedFeatureLayerSelectedChanged, only refreshes the zoom value.
			MapZoomLevel = Map.ZoomLevel;
			LogUtil.AddLog($"줌레벨 ={MapZoomLevel}", LanvoRix.LogType.INFO, LogSrcType.PC);
			// Only mouse-event calls sync the 3D view and reload the theme and data overlays.
			if (obj is MouseEventArgs) {
				if (Map == null) return;
				// Camera distance sent to the 3D page; it halves with each zoom step. Zoom 8 gives
				// 380/1*1000 = 380000, and zoom 15 gives 380/128*1000 = 2968.75.
				var esclat = 380.0 / Math.Pow(2.0, Map.ZoomLevel - 8.0) * 1000;
				ExecScript($"WheelMap({esclat})");
				ThemaMapUpdate();
				DataLayerUpdate(null, string.Empty, true);
			}
		}
		catch (Exception exc) {
			LogStr = $"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}";
			LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
		}
	}
	private RelayCommand<object> _mapMouseLeftButtonUpCommand;
	public ICommand MapMouseLeftButtonUpCommand { get { return _mapMouseLeftButtonUpCommand ?? (_mapMouseLeftButtonUpCommand = new RelayCommand<object>(OnMapMouseLeftButtonUp, CanMapMouseLeftButtonUp)); } }
	private bool CanMapMouseLeftButtonUp(object obj) {
		return true;
	}
	private void OnMapMouseLeftButtonUp(object obj) {
		try {
			if (!CanMapMouseLeftButtonUp(obj)) return;

			LogUtil.AddLog($"마우스 클릭업: obj={obj}", LogType.INFO, LogSrcType.PC);
			IsBusy = true;
			if (obj is MouseButtonEventArgs e) {
				// Converts the click from screen pixels to a map coordinate; GetX is longitude and
				// GetY is latitude.
				var point = e.GetPosition(Map);
				var mapPoint = Map.ScreenPointToCoordPoint(point);
				var yy = mapPoint.GetY();
				var xx = mapPoint.GetX();
				LogUtil.AddLog($"Map Click Point={point}/mapPoint={mapPoint}/Source={e.Source}", LogType.INFO, LogSrcType.PC);

				if (IsUseTopographicalSection) {
					// Five finished sections is the limit. At five, a toast is shown and the click
					// adds nothing.
					if(_topographySectionList.Count==5) {
						(ParentViewModel as DorleZo.IOverlay).ToastAsync("지형단면도는 5개까지 추가 가능합니다.", NotiLevel.IMPORTANT);
					}
					else {
						DrawTopographicalSectionLine(mapPoint);
					}
				}
				// Checked separately from the section mode, so if both flags are on, one click
				// feeds both drawings.
				if (IsUseAreaSupplySection) {
					DrawAreaSupplySectionLine(mapPoint);
				}
				if (IsUseGisLayerAttributeView) {
					if (!ActiveLayerList.IsNullOrEmpty()) {
						CoordPoint cpoint = Map.ScreenPointToCoordPoint(e.GetPosition(Map));
						// Half-width of the query box, 0.00003 degrees. A click at longitude 127.0
						// queries 126.99997 to 127.00003, and likewise for latitude.
						var deltaThou = 30 * 0.000001;
						SelectFeature(cpoint, cpoint.GetX() - deltaThou, cpoint.GetY() - deltaThou, cpoint.GetX() + deltaThou, cpoint.GetY() + deltaThou);
					}
				}
				// Refreshes the data and theme overlays after every handled click, using the
				// stored filter and theme list.
				DataLayerUpdate(null, string.Empty, true);
				ThemaMapUpdate();
			}
			IsBusy = false;
		}
		catch (Exception exc) {
			IsBusy = false;
			LogStr = $"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}";
			LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
		}
	}
	private RelayCommand<object> _mapLostMouseCaptureCommand;
	public ICommand MapLostMouseCaptureCommand { get { return _mapLostMouseCaptureCommand ?? (_mapLostMouseCaptureCommand = new RelayCommand<object>(OnMapLostMouseCapture, CanMapLostMouseCapture)); } }
	private bool CanMapLostMouseCapture(object obj) {
		return true;
	}
	private async void OnMapLostMouseCapture(object obj) {
		try {
			if (!CanMapLostMouseCapture(obj)) return;
			if (obj is MouseEventArgs e) {
				if (Map == null) return;
				// When mouse capture ends, such as after a drag, the 3D page is moved to the 2D
				// map center.
				ExecScript($"MoveMap({Map.CenterPoint.GetX()},{Map.CenterPoint.GetY()})");
			}
		}
		catch (Exception exc) {
			LogStr = $"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}";
			LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
		}
	}
	private RelayCommand<object> _mapMouseRightButtonDownCommand;
	public ICommand MapMouseRightButtonDownCommand { get { return _mapMouseRightButtonDownCommand ?? (_mapMouseRightButtonDownCommand = new RelayCommand<object>(OnMapMouseRightButtonDown, CanMapMouseRightButtonDown)); } }
	private bool CanMapMouseRightButtonDown(object obj) {
		return true;
	}
	private void OnMapMouseRightButtonDown(object obj) {
		try {
			if (!CanMapMouseRightButtonDown(obj)) return;
			LogUtil.AddLog($"마우스 우클릭: obj={obj}", LogType.INFO, LogSrcType.PC);
			if (obj is MouseButtonEventArgs e) {
				var point = e.GetPosition(Map);
				var mapPoint = Map.ScreenPointToCoordPoint(point);
				var yy = mapPoint.GetY();
				var xx = mapPoint.GetX();
				LogUtil.AddLog($"Map Click Point={point}/mapPoint={mapPoint}/Source={e.Source}", LogType.INFO, LogSrcType.PC);
				// Saves the screen position, not the coordinate. OnMapContextMenu converts it
				// later, against the map view at that moment.
				MouseClickPoint = point;
			}
		}
		catch (Exception exc) {
			LogStr = $"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}";
			LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
		}
	}
	private RelayCommand<object> _mapMouseDoubleClickCommand;
	public ICommand MapMouseDoubleClickCommand { get { return _mapMouseDoubleClickCommand ?? (_mapMouseDoubleClickCommand = new RelayCommand<object>(OnMapMouseDoubleClick, CanMapMouseDoubleClick)); } }
	private bool CanMapMouseDoubleClick(object obj) {
		return true;
	}
	private async void OnMapMouseDoubleClick(object obj) {
		try {
			if (!CanMapMouseDoubleClick(obj)) return;
			LogUtil.AddLog($"맵 마우스 더블클릭", LogType.INFO, LogSrcType.PC);
			if (obj is MouseButtonEventArgs e) {
				var point = e.GetPosition(Map);
				var mapPoint = Map.ScreenPointToCoordPoint(point);
				var yy = mapPoint.GetY();
				var xx = mapPoint.GetX();
				LogUtil.AddLog($"Map Click Point={point}/mapPoint={mapPoint}/Source={e.Source}", LogType.INFO, LogSrcType.PC);
				if(IsUseTopographicalSection) {
					// Same five-section limit as the click handler; below it, the double-click
					// finishes the current line.
					if(_topographySectionList.Count==5) { 
						(ParentViewModel as DorleZo.IOverlay).ToastAsync("지형단면도는 5개까지 추가 가능합니다.", NotiLevel.IMPORTANT);
					}
					else {
						DrawTopographicalSectionLine(mapPoint, true);
					}
				}
				if(IsUseAreaSupplySection) {
					// Ends area-drawing mode; the polygon is kept for the supply queries.
					DrawAreaSupplySectionLine(mapPoint, true);
				}
			}
		}
		catch (Exception exc) {
			LogStr = $"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}";
			LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
		}
	}
	private RelayCommand<object> _mapContextMenuCommand;
	public ICommand MapContextMenuCommand { get { return _mapContextMenuCommand ?? (_mapContextMenuCommand = new RelayCommand<object>(OnMapContextMenu, CanMapContextMenu)); } }
	private bool CanMapContextMenu(object obj) {
		return true;
	}
	private void OnMapContextMenu(object obj) {
		try {
			if (!CanMapContextMenu(obj)) return;
			
			LogUtil.AddLog($"컨텍스트 메뉴: obj={obj}", LogType.INFO, LogSrcType.PC);
			IsBusy = true;
			// Uses the position saved by the right-button handler. If no right click was handled
			// yet, this is the default screen point.
			var mapPoint = Map.ScreenPointToCoordPoint(MouseClickPoint);
			double lat = mapPoint.GetY();
			double lon = mapPoint.GetX();
			if (obj is MapContextMenuActionType actionType) {
				switch (actionType) {
					case MapContextMenuActionType.RoadView:
						// The three lookup commands take a (lat, lon) tuple in that order.
						RoadViewCommand.Execute((lat, lon));
						break;
					case MapContextMenuActionType.ShowAddress:
						ShowAddressCommand.Execute((lat, lon));
						break;
					case MapContextMenuActionType.CheckElevation:
						CheckElevationCommand.Execute((lat, lon));
						break;
					// Clears only the four marker layers; sections, polygon, themes and data cells
					// stay.
					case MapContextMenuActionType.RemoveItem:
						SuyonggaSearchAddressLayerStorage?.Items.Clear();
						AddressLayerStorage?.Items.Clear();
						ContextAddressLayerStorage?.Items.Clear();
						AltitudeLayerStorage?.Items.Clear();
						break;
				}
			}
			IsBusy = false;
		}
		catch (Exception exc) {
			IsBusy = false;
			LogStr = $"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}";
			LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
		}
	}
	private RelayCommand<(double lat, double lon)> _roadViewCommand;
	public ICommand RoadViewCommand { get { return _roadViewCommand ?? (_roadViewCommand = new RelayCommand<(double lat, double lon)>(OnRoadView, CanRoadView)); } }
	private bool CanRoadView((double lat, double lon) obj) {
		return true;
	}
	private void OnRoadView((double lat, double lon) obj) {
		try {
			if (!CanRoadView(obj)) return;
			LogUtil.AddLog($"로드뷰 obj={obj}", LogType.INFO, LogSrcType.PC);
			IsBusy = true;
			// The road-view query string carries longitude as xPoint and latitude as yPoint.
			string RoadViewUrl = string.Format("{0}{1}", "http://gis.example:7021/RoadView.html?", $"xPoint={obj.lon}&yPoint={obj.lat}");
			RoadViewModel roadView = new RoadViewModel(RoadViewUrl, this);
			// The window call is not awaited, so IsBusy is cleared as soon as it returns.
			DorleZo.NewWindow.ShowWindowAsync<RoadViewDialog, RoadViewModel>(() => {
				return roadView;
			}, (vm) => {
				return vm.LoadAsync(RoadViewUrl);
			});
			IsBusy = false;
		}
		catch (Exception exc) {
			IsBusy = false;
			LogStr = $"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}";
			LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
		}
	}
	private RelayCommand<(double lat, double lon)> _showAddressCommand;
	public ICommand ShowAddressCommand { get { return _showAddressCommand ?? (_showAddressCommand = new RelayCommand<(double lat, double lon)>(OnShowAddress, CanShowAddress)); } }
	private bool CanShowAddress((double lat, double lon) obj) {
		return true;
	}
	private async void OnShowAddress((double lat, double lon) obj) {
		try {
			if (!CanShowAddress(obj)) return;
			LogUtil.AddLog($"주소 보기 obj={obj}", LogType.INFO, LogSrcType.PC);
			IsBusy = true;
			// AddressSearch shows its own dialog on failure and returns a status that is not
			// checked here.
			await AddressSearch(obj.lat, obj.lon);
			IsBusy = false;
		}
		catch (Exception exc) {
			IsBusy = false;
			LogStr = $"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}";
			LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
		}
	}
	private RelayCommand<(double lat, double lon)> _checkElevationCommand;
	public ICommand CheckElevationCommand { get { return _checkElevationCommand ?? (_checkElevationCommand = new RelayCommand<(double lat, double lon)>(OnCheckElevation, CanCheckElevation)); } }
	private bool CanCheckElevation((double lat, double lon) obj) {
		return true;
	}
	private async void OnCheckElevation((double lat, double lon) obj) {
		try {
			if (!CanCheckElevation(obj)) return;
			LogUtil.AddLog($"표고확인 obj={obj}", LogType.INFO, LogSrcType.PC);
			IsBusy = true;

			// Creates the altitude layer before the first lookup, because CheckAltitude adds to
			// the storage only if it exists.
			if (AltitudeLayer == null) {
				AltitudeLayer = new VectorLayer();
				AltitudeLayerStorage = new MapItemStorage();
				AltitudeLayer.Data = AltitudeLayerStorage;
				Map.Layers.Add(AltitudeLayer);
			}
			await CheckAltitude(obj.lat, obj.lon);
			IsBusy = false;
		}
		catch (Exception exc) {
			IsBusy = false;
			LogStr = $"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}";
			LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
		}
	}
	private RelayCommand<object> _markerRoadViewCommand;
	public ICommand MarkerRoadViewCommand { get { return _markerRoadViewCommand ?? (_markerRoadViewCommand = new RelayCommand<object>(OnMarkerRoadView, CanMarkerRoadView)); } }
	private bool CanMarkerRoadView(object obj) {
		return true;
	}
	private void OnMarkerRoadView(object obj) {
		try {
			if (!CanMarkerRoadView(obj)) return;
			LogUtil.AddLog($"로드뷰 obj={obj}", LogType.INFO, LogSrcType.PC);
			IsBusy = true;
			if(obj is DeviceInfo item) {
				// Same road-view window as OnRoadView, but positioned from the device's GisX
				// (longitude) and GisY (latitude).
				string RoadViewUrl = string.Format("{0}{1}", "http://gis.example:7021/RoadView.html?", $"xPoint={item.GisX}&yPoint={item.GisY}");
				RoadViewModel roadView = new RoadViewModel(RoadViewUrl, this);
				DorleZo.NewWindow.ShowWindowAsync<RoadViewDialog, RoadViewModel>(() => {
					return roadView;
				}, (vm) => {
					return vm.LoadAsync(RoadViewUrl);
				});
			}
			IsBusy = false;
		}
		catch (Exception exc) {
			IsBusy = false;
			LogStr = $"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}";
			LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
		}
	}
	private RelayCommand<object> _markerDeviceHistoryViewCommand;
	public ICommand MarkerDeviceHistoryViewCommand { get { return _markerDeviceHistoryViewCommand ?? (_markerDeviceHistoryViewCommand = new RelayCommand<object>(OnMarkerDeviceHistoryView, CanMarkerDeviceHistoryView)); } }
	private bool CanMarkerDeviceHistoryView(object obj) {
		return true;
	}
	private void OnMarkerDeviceHistoryView(object obj) {
		try {
			if (!CanMarkerDeviceHistoryView(obj)) return;
			LogUtil.AddLog($"장비이력 obj={obj}", LogType.INFO, LogSrcType.PC);
			IsBusy = true;
			if(obj is DeviceInfo item) {
				// The host handles this event and opens the device history screen for the chosen
				// device.
				MapMenuLinkPopupLoadedEventArgs args = new MapMenuLinkPopupLoadedEventArgs(MenuType.장비별이력조회, item);
				OnMapMenuLinkPopupLoaded(args);
			}
			IsBusy = false;
		}
		catch (Exception exc) {
			IsBusy = false;
			LogStr = $"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}";
			LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
		}
	}
	/// <summary>
	/// Click handler given to each device marker. Clicking a selected marker deselects it. Clicking
	/// another clears every selection first, so at most one device stays selected.
	/// </summary>
	private void MarkerMouseLeftButtonDown(object obj) {
		try {
			if (obj == null) {
				return;
			}
			// The casts throw if obj is not EventToCommandBehaviorArgs, and the catch only logs
			// that.
			var eventParm = ((EventToCommandBehaviorArgs)obj).EventParameter;
			var commandParm = ((EventToCommandBehaviorArgs)obj).CommandParameter;

			if (((EventToCommandBehaviorArgs)obj).CommandParameter is DeviceInfo item) {
				if (item.IsSelected) {
					item.IsSelected = false;
				}
				else {
					DeviceList.ForEach((c) => { c.IsSelected = false; });
					// Raises a ZIndex change before selecting, so the view reads the device's
					// ZIndex again.
					item.NotifyPropertyChange(nameof(DeviceInfo.ZIndex));
					item.IsSelected = true;
				}
			}
		}
		catch (Exception exc) {
			LogStr = $"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}";
			LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
		}
	}
	private RelayCommand<object> _map3DWebViewLoadedCommand;
	public ICommand Map3DWebViewLoadedCommand { get { return _map3DWebViewLoadedCommand ?? (_map3DWebViewLoadedCommand = new RelayCommand<object>(OnMap3DLoad, CanMap3DLoad)); } }
	private bool CanMap3DLoad(object obj) {
		return true;
	}
	/// <summary>
	/// Guards against a second initialization when Loaded fires again. It is reset on failure or
	/// release so that a later load can retry.
	/// </summary>
	private bool _webViewInitialized = false;
	private async void OnMap3DLoad(object obj) {
		try {
			if (obj is Microsoft.Web.WebView2.Wpf.WebView2 webView) {
				if (_webViewInitialized) return;
				_webViewInitialized = true;
				Map3D = webView;
				// The 3D page's files are served from the directory of the executing assembly;
				// Path.Combine with one argument returns that path unchanged.
				string? exePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
				string htmlFolderPath = Path.Combine(exePath);
				await Map3D.EnsureCoreWebView2Async();
				// The await can let ReleaseMap3D run first, so the view and its core are checked
				// again and the guard is released if either is missing.
				if (Map3D == null || Map3D.CoreWebView2 == null) { _webViewInitialized = false; return; }
				// Exposes a Bridge instance to page script under the name "bridge".
				Map3D.CoreWebView2.AddHostObjectToScript("bridge", new Bridge());
				Map3D.CoreWebView2.Settings.IsWebMessageEnabled = true;
				Map3D.CoreWebView2.Settings.IsStatusBarEnabled = false;
				Map3D.CoreWebView2.Settings.AreDefaultContextMenusEnabled = false;
				// Maps the virtual host GisMapView to the local folder, so the page below loads
				// over http from disk.
				Map3D.CoreWebView2.SetVirtualHostNameToFolderMapping(
					"GisMapView",
					htmlFolderPath,
					CoreWebView2HostResourceAccessKind.Allow);
				// Subscribes before Navigate so that the first NavigationCompleted is not missed.
				Map3D.CoreWebView2.WebMessageReceived += CoreWebView2_WebMessageReceived;
				Map3D.CoreWebView2.NavigationCompleted += CoreWebView2_NavigationCompleted;
				Map3D.CoreWebView2.Navigate("http://GisMapView/GisMapView.html");
			}
		}
		catch (Exception exc) {
			_webViewInitialized = false;
			LogStr = $"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}";
			LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
		}
	}
	public void ReleaseMap3D() {
		Map3D = null;
		_webViewInitialized = false;
	}
	/// <summary>
	/// Only Move messages from the page are acted on: they move the 2D center to the 3D position.
	/// Other commands are ignored, and malformed JSON is logged.
	/// </summary>
	private void CoreWebView2_WebMessageReceived(object? sender, CoreWebView2WebMessageReceivedEventArgs e) {
		try {
			var jsonNode = System.Text.Json.Nodes.JsonNode.Parse(e.WebMessageAsJson);
			JsonWebMessage webModel;
			using (var doc = System.Text.Json.JsonDocument.Parse(e.WebMessageAsJson)) {
				webModel = new JsonWebMessage(doc);
			}
			if (webModel.Command == JsonWebMessage.MessageCommand.Move) {
				// The page's Coordx is used as longitude and Coordy as latitude.
				Map.CenterPoint = new GeoPoint() { Longitude = webModel.Coordx, Latitude = webModel.Coordy };
			}
		}
		catch (Exception exc) {
			LogStr = $"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}";
			LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
		}
	}
	private async void CoreWebView2_NavigationCompleted(object? sender, CoreWebView2NavigationCompletedEventArgs e) {
		try {
			// First sync after the page loads: same center, with distance 320/2^(zoom-7)*1000;
			// zoom 15 gives 320/256*1000 = 1250.
			ExecScript($"vwmoveTo({Map.CenterPoint.GetX()},{Map.CenterPoint.GetY()},{(320.0 / Math.Pow(2.0, Map.ZoomLevel - 7.0)) * 1000})");
			var test = false;
			// Lowercases the text because bool.ToString gives "False", while script needs false.
			ExecScript("Lod4ViewChange(" + test.ToString().ToLower() + ")");
		}
		catch (Exception exc) {
			LogStr = $"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}";
			LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
		}
	}
	/// <summary>
	/// Keeps only flow, pressure and quality devices, giving each the shared click command and its
	/// selected and unselected templates. Any other type is skipped by continue. Every kept device
	/// starts Visible until MoveItem applies the type flags.
	/// </summary>
	public void DeviceListInit(IEnumerable<DeviceInfo> devices) {
		try {
			List<DeviceInfo> list = new List<DeviceInfo>();
			foreach (DeviceInfo vm in devices) {
				DeviceInfo vm2 = vm;
				vm2.MouseLeftButtonDownCommand = new RelayCommand<object>(MarkerMouseLeftButtonDown);
				if (vm.DeviceType == CODE__DEVICE_TYPE.유량계) {
					// Templates are looked up by key in _resourceDictionary, one pair per device
					// type.
					vm2.MarkerTemplate = _resourceDictionary["LayerBoardNonSelectedFlowMarker"] as DataTemplate;
					vm2.SelectedMarkerTemplate = _resourceDictionary["LayerBoardSelectedFlowMarker"] as DataTemplate;
				}
				else if (vm.DeviceType == CODE__DEVICE_TYPE.수압계) {
					vm2.MarkerTemplate = _resourceDictionary["LayerBoardNonSelectedPressMarker"] as DataTemplate;
					vm2.SelectedMarkerTemplate = _resourceDictionary["LayerBoardSelectedPressMarker"] as DataTemplate;
				}
				else {
					if (vm.DeviceType != CODE__DEVICE_TYPE.수질계) {
						continue;
					}

					vm2.MarkerTemplate = _resourceDictionary["LayerBoardNonSelectedQulityMarker"] as DataTemplate;
					vm2.SelectedMarkerTemplate = _resourceDictionary["LayerBoardSelectedQulityMarker"] as DataTemplate;
				}
				vm2.ItemVisibility = Visibility.Visible;
				list.Add(vm2);
			}
			// Replaces DeviceList with the filtered list.
			DeviceList = list;
		}
		catch (Exception exc) {
			LogStr = $"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}";
			LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
		}
	}
	/// <summary>
	/// Hides devices outside the viewport, applies the type flags inside it, and places every
	/// device on the overlay canvas. With null, it uses the saved viewport.
	/// </summary>
	public void MoveItem(ViewportChangedEventArgs e = null) {
		try {
			if (Map == null) {
				return;
			}
			if (e == null) {
				e = _currentViewPort;
			}
			var win = Map.Parent;
			foreach (var device in DeviceList) {
				// The inside test needs longitude between the left and right edges, and latitude
				// below the top and above the bottom.
				if (e.TopLeft.Longitude < device.GisX && e.TopLeft.Latitude > device.GisY && e.BottomRight.Longitude > device.GisX &&
					e.BottomRight.Latitude < device.GisY) {
					if (device.DeviceType == CODE__DEVICE_TYPE.유량계) {
						if (IsFlowDeviceVisible)
							device.ItemVisibility = Visibility.Visible;
						else
							device.ItemVisibility = Visibility.Collapsed;
					}
					else if (device.DeviceType == CODE__DEVICE_TYPE.수압계) {
						if (IsPressDeviceVisible)
							device.ItemVisibility = Visibility.Visible;
						else
							device.ItemVisibility = Visibility.Collapsed;
					}
					else if (device.DeviceType == CODE__DEVICE_TYPE.수질계) {
						if (IsQulityDeviceVisible)
							device.ItemVisibility = Visibility.Visible;
						else
							device.ItemVisibility = Visibility.Collapsed;
					}
				}
				else {
					device.ItemVisibility = Visibility.Collapsed;
				}

				Invoke(() => {
					// Linear map from coordinate to pixel. For a width of 1000, longitudes 127.0
					// to 127.1, and a device at 127.025: 1000*0.025/0.1 = 250.
					device.CanvasX = (Map.ActualWidth * (device.GisX - e.TopLeft.Longitude) / (e.BottomRight.Longitude - e.TopLeft.Longitude));
					// The Y axis is inverted because latitude falls downward. For a height of 800,
					// latitudes 37.6 to 37.5, and a device at 37.55: 800*0.05/0.1 = 400.
					device.CanvasY = (Map.ActualHeight * (e.TopLeft.Latitude - device.GisY) / (e.TopLeft.Latitude - e.BottomRight.Latitude));

				});
			}
		}
		catch (Exception exc) {
			LogStr = $"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}";
			LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
		}
	}
	/// <summary>
	/// NONE shows all three types, a specific type flips its own flag, and a null or non-type
	/// argument hides all three. MoveItem then applies the result.
	/// </summary>
	public void DeviceVisibleChange(object? obj) {
		try {
			if (obj is CODE__DEVICE_TYPE) {
				var type = (CODE__DEVICE_TYPE)obj;
				if (type == CODE__DEVICE_TYPE.NONE ) {
					IsFlowDeviceVisible = true;
					IsPressDeviceVisible = true;
					IsQulityDeviceVisible = true;
				}
				else if (type == CODE__DEVICE_TYPE.유량계) {
					IsFlowDeviceVisible = IsFlowDeviceVisible ? false : true;
				}
				else if (type == CODE__DEVICE_TYPE.수압계) {
					IsPressDeviceVisible = IsPressDeviceVisible ? false : true;
				}
				else if (type == CODE__DEVICE_TYPE.수질계) {
					IsQulityDeviceVisible = IsQulityDeviceVisible ? false : true;
				}
			}
			else {
				IsFlowDeviceVisible = false;
				IsPressDeviceVisible = false;
				IsQulityDeviceVisible = false;
			}
			MoveItem(null);
		}
		catch (Exception exc) {
			LogStr = $"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}";
			LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
		}
	}
	public void Map3DWidthChange(bool IsUse) {
		IsUse3DMap = IsUse;
	}
	/// <summary>
	/// Creates the section layer once and switches to the pen cursor. Turning the mode off keeps
	/// the existing sections on the map.
	/// </summary>
	public void SetTopographicalSectionView(bool IsUse) {
		IsUseTopographicalSection = IsUse;
		if (IsUseTopographicalSection) {
			if (TopographicalSectionLayer == null) {
				TopographicalSectionLayer = new VectorLayer();
				TopographicalSectionLayerStorage = new MapItemStorage();
				TopographicalSectionLayer.Data = TopographicalSectionLayerStorage;
				Map.Layers.Add(TopographicalSectionLayer);
			}
			MapCursor = Cursors.Pen;
		}
		else {
			MapCursor = Cursors.Arrow;
		}
	}
	/// <summary>
	/// A normal call adds a vertex to the current polyline and creates it on the first point.
	/// IsEndDraw numbers the line, places its badge, sends it to the 3D page, raises
	/// TopographicalSectionChanged and registers it.
	/// </summary>
	public async void DrawTopographicalSectionLine(CoordPoint point, bool IsEndDraw = false) {
		try {
			if (!IsEndDraw) {
				if (DrawLine == null) {
					DrawLine = new MapPolyline();
					DrawLine.EnableHighlighting = false;
					DrawLine.Stroke = new SolidColorBrush(Colors.Red);
					DrawLine.StrokeStyle = new StrokeStyle();
					DrawLine.StrokeStyle.Thickness = 3;
					DrawLine.StrokeStyle.StartLineCap = PenLineCap.Round;

					// The line goes into storage as soon as it is created, so it shows while it is
					// being drawn.
					TopographicalSectionLayerStorage.Items.Add(DrawLine);
				}
				// Once the line holds eleven points, the next click shows a warning and finishes
				// the line instead of adding to it.
				if (DrawLine.Points.Count > 10) {
					MessageBox.Show($"10포인트 이상 넘어갈수 없습니다.", "지형단면도", MessageBoxButton.OK, MessageBoxImage.Warning);
					LastClickPoint = point;
					DrawTopographicalSectionLine(point, true);
				}
				else if (LastClickPoint != point) {
					DrawLine.Points.Add(point);
					LastClickPoint = point;
				}
			}
			else {
				// Chooses the lowest number from 1 to 5 not already used; with sections 1 and 3
				// present, it picks 2. It stays 0 only if all five are used, which the click
				// handlers prevent.
				var menuTag = 0;
				for (int i = 1; i <= 5; i++) {
					if (!_topographySectionList.ContainsKey(i)) {
						menuTag = i;
						break;
					}	
				}
				var line = new MapPolyline();
				// Finishing works on the in-progress DrawLine, so with no vertex placed yet, line
				// is null, the next statement throws, and the catch shows the message.
				line = DrawLine;
				line.Tag= menuTag;
				// The badge image is looked up by key "Number{n}Image", so section 2 uses
				// Number2Image.
				var imageKey = $"Number{menuTag}Image";
				var marker = new MapCustomElement();
				marker.Content = new Image() {
					Source = _resourceDictionary[imageKey] as BitmapImage,
					Margin = new Thickness(-15, -40, 0, 0),
					Width =30,
					Height= 30
				};
				// The badge sits on the first vertex; the negative margin raises it above the
				// point.
				marker.Location = line.Points.First();
				marker.Tag= menuTag;
				// The line was added when it was created; this check avoids adding it twice.
				if (!TopographicalSectionLayerStorage.Items.Contains(line)) {
					TopographicalSectionLayerStorage.Items.Add(line);
				}
				TopographicalSectionLayerStorage.Items.Add(marker);

				// Clears the in-progress line so the next click starts a new section.
				DrawLine = null;
				// Points serialize as objects with X (longitude) and Y (latitude) for the page
				// script.
				IEnumerable<System.Windows.Point> points = line.Points.Select(c => new Point() {
					X = c.GetX(),
					Y = c.GetY()
				});
				string jsonPoints = System.Text.Json.JsonSerializer.Serialize(points);
				// The page receives the same number as the badge, which RemoveObject later uses to
				// remove it.
				ExecScript($"AddTopographicalSectionArray({marker.Tag},{jsonPoints})");
				var args = new TopographicalSectionChangedEventArgs((int)marker.Tag, points.ToList());
				OnTopographicalSectionChanged(args);
				// Registers the section last; Add throws if the number is already a key.
				_topographySectionList.Add((int)marker.Tag, args);
			}
		}
		catch (Exception exc) {
			DorleZo.DialogManager.Alert(Overlay, exc.Message);
		}
	}
	/// <summary>
	/// Removes every item whose Tag text equals seq, which covers both the line and its badge,
	/// frees the number and asks the 3D page to remove it. Nothing happens if the layer was never
	/// created.
	/// </summary>
	public void TopographicalSectionViewClose(int seq) {
		try {
			if (TopographicalSectionLayerStorage != null) {
				var toremove = TopographicalSectionLayerStorage.DisplayItems.Where(c => c.Tag != null && c.Tag.ToString() == seq.ToString()).ToList();
				foreach (var item in toremove) {
					TopographicalSectionLayerStorage.Items.Remove(item);
				}
				if(_topographySectionList.ContainsKey(seq)) {
					_topographySectionList.Remove(seq);	
				}
				ExecScript($"RemoveObject({seq})");
			}
		}
		catch (Exception exc) { 
			DorleZo.DialogManager.Alert(Overlay, exc.Message);
			LogStr = $"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}";
			LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
		}
	}
	/// <summary>
	/// Enabling the mode again clears the previous polygon, and disabling it does the same, so at
	/// most one area polygon exists.
	/// </summary>
	public void SetAreaSupplySectionView(bool IsUse) { 
		IsUseAreaSupplySection = IsUse;
		if(IsUseAreaSupplySection) {
			if (AreaSupplySectionLayer == null) {
				AreaSupplySectionLayer = new VectorLayer();
				AreaSupplySectionLayerStorage = new MapItemStorage();
				AreaSupplySectionLayer.Data = AreaSupplySectionLayerStorage;
				Map.Layers.Add(AreaSupplySectionLayer);
			}
			else {
				AreaSupplySectionLayerStorage.Items.Clear();
				DrawpPolygon = null;
			}
			MapCursor = Cursors.Pen;
		}
		else {
			MapCursor = Cursors.Arrow;
			AreaSupplySectionLayerStorage?.Items.Clear();
			DrawpPolygon = null;
		}
	}
	/// <summary>
	/// A normal call adds a polygon vertex, creating the blue-outlined, translucent red polygon on
	/// the first point. IsEndDraw only leaves the mode and keeps the polygon in DrawpPolygon.
	/// </summary>
	public async void DrawAreaSupplySectionLine(CoordPoint point, bool IsEndDraw = false) {
		try {
			if (!IsEndDraw) {
				if (DrawpPolygon == null) {
					DrawpPolygon = new MapPolygon();
					DrawpPolygon.EnableHighlighting = false;
					DrawpPolygon.Stroke = new SolidColorBrush(Colors.Blue);
					DrawpPolygon.StrokeStyle = new StrokeStyle();
					DrawpPolygon.StrokeStyle.Thickness = 3;
					DrawpPolygon.StrokeStyle.StartLineCap = PenLineCap.Round;
					DrawpPolygon.Fill= new SolidColorBrush(Colors.Red) { Opacity= 0.2 };
					AreaSupplySectionLayerStorage.Items.Add(DrawpPolygon);
				}
				
				if (LastClickPoint != point) {
					DrawpPolygon.Points.Add(point);
					LastClickPoint = point;
				}
			}
			else {
				// Sets the control's cursor directly here, not through MapCursor.
				Map.Cursor = Cursors.Arrow;
				IsUseAreaSupplySection = false;
			}
		}
		catch (Exception exc) {
			DorleZo.DialogManager.Alert(Overlay, exc.Message);
			LogStr = $"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}";
			LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
		}
	}
	/// <summary>
	/// In drawing mode, empties the current polygon's points but keeps the object. Otherwise,
	/// removes all items from the area layer.
	/// </summary>
	public async void DrawAreaSupplySectionClear() {
		try {
			if(IsUseAreaSupplySection) {
				if (DrawpPolygon != null) {
					DrawpPolygon.Points.Clear();
				}
			}
			else {
				AreaSupplySectionLayerStorage?.Items.Clear();
			}
		}
		catch (Exception exc) {
			DorleZo.DialogManager.Alert(Overlay, exc.Message);
			LogStr = $"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}";
			LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
		}
	}
	/// <summary>
	/// Builds a closed ring of "x y" pairs separated by commas. Open points (1,2),(3,4),(5,6) give
	/// "1 2,3 4,5 6,1 2", while a ring already ending on its first point only loses the trailing
	/// comma. An empty or null polygon throws, and the method returns "".
	/// </summary>
	public string WfsPolygonParameter(MapPolygon polygon) {
		try {
			string cqfilter = string.Empty;
			string firstCoord = string.Empty;
			var count = 0;
			foreach (var item in polygon.Points) {
				if (count == 0) {
					firstCoord = $"{item.GetX()} {item.GetY()}";
				}
				cqfilter += $"{item.GetX()} {item.GetY()},";
				count++;
			}
			if (polygon.Points[polygon.Points.Count - 1] == polygon.Points[0]) {
				cqfilter = cqfilter.Substring(0, cqfilter.Length - 1);
			}
			else {
				cqfilter += firstCoord;
			}
			return cqfilter;
		}
		catch (Exception) { 
			return "";
		}
	}
	/// <summary>
	/// Checks that a polygon with points exists, collects the customer keys inside it, and raises
	/// the daily-usage popup. The hourly and billing variants below differ only in MenuType.
	/// </summary>
	public async void RemoteSupplyByDay() {
		try {
			if(DrawpPolygon == null || DrawpPolygon.Points.Count() == 0) {
				DorleZo.DialogManager.Alert(Overlay, "조회할 구역정보가 없습니다.");
				return;
			}
			// GetPolygonSuyongga returns null on any failure and may show its own alert before the
			// one here.
			var suygg= await GetPolygonSuyongga();
			if (suygg.IsNullOrEmpty()) {
				DorleZo.DialogManager.Alert(Overlay, "지도에서 조회된 수용가 정보가 없습니다.");
				return;
			}

			MapMenuLinkPopupLoadedEventArgs args = new MapMenuLinkPopupLoadedEventArgs(MenuType.구역사용량조회_일, "-", suygg);
			OnMapMenuLinkPopupLoaded(args);
		}
		catch (Exception exc) {
			DorleZo.DialogManager.Alert(Overlay, exc.Message);
			LogStr = $"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}";
			LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
		}
	}
	public async void RemoteSupplyByHour() {
		try {
			if (DrawpPolygon == null || DrawpPolygon.Points.Count() == 0) {
				DorleZo.DialogManager.Alert(Overlay, "조회할 구역정보가 없습니다.");
				return;
			}
			var suygg= await GetPolygonSuyongga();
			if (suygg.IsNullOrEmpty()) {
				DorleZo.DialogManager.Alert(Overlay, "지도에서 조회된 수용가 정보가 없습니다.");
				return;
			}

			MapMenuLinkPopupLoadedEventArgs args = new MapMenuLinkPopupLoadedEventArgs(MenuType.구역사용량조회_시, "-", suygg);
			OnMapMenuLinkPopupLoaded(args);
		}
		catch (Exception exc) {
			DorleZo.DialogManager.Alert(Overlay, exc.Message);
			LogStr = $"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}";
			LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
		}
	}
	public async void RemoteSupplyByTax() {
		try {
			if (DrawpPolygon == null || DrawpPolygon.Points.Count() == 0) {
				DorleZo.DialogManager.Alert(Overlay, "조회할 구역정보가 없습니다.");
				return;
			}
			var suygg = await GetPolygonSuyongga();
			if (suygg.IsNullOrEmpty()) {
				DorleZo.DialogManager.Alert(Overlay, "지도에서 조회된 수용가 정보가 없습니다.");
				return;
			}

			MapMenuLinkPopupLoadedEventArgs args = new MapMenuLinkPopupLoadedEventArgs(MenuType.구역사용량조회_과금, "-", suygg);
			OnMapMenuLinkPopupLoaded(args);
		}
		catch (Exception exc) {
			DorleZo.DialogManager.Alert(Overlay, exc.Message);
			LogStr = $"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}";
			LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
		}
	}
	/// <summary>
	/// Sends a WFS polygon query for the customer layer into a temporary KML adapter and returns
	/// each feature's SUY_PK_1 value. It returns null when the layer is not active, nothing is
	/// found, the first feature lacks the attribute, or an exception occurs.
	/// </summary>
	public async Task<List<string>> GetPolygonSuyongga() {
		List<string> rst = new List<string>();
		try {
			// Requires the customer layer to be in ActiveLayerList, which UpdateMap keeps.
			var suyu = ActiveLayerList.Where(c => c.BaseLayerKey == GisBaseLayerKey.MAP__CUSTOMER.ToString()).FirstOrDefault();
			if (suyu == null) {
				DorleZo.DialogManager.Alert(Overlay, "수도전 레이어가 없습니다.");
				return null;
			}
			// WfsPolygonUrl takes the fixed layer name and the polygon ring from
			// WfsPolygonParameter.
			string link = string.Format(WfsPolygonUrl, "ToTalSuyongga", WfsPolygonParameter(DrawpPolygon));
			// The layer is never added to the map; it only holds the adapter that parses the
			// response.
			var ADRESS_Layer = new VectorLayer();
			ADRESS_Layer.Data = new QuarelixMapKmlDataAdapter() {
				IsTransparencyBackground = true,
				IsFirstLoad = false
			};
			ADRESS_Layer.EnableSelection = false;
			ADRESS_Layer.EnableHighlighting = false;
			// A failed download leaves the adapter empty, which the next check reports.
			await LoadLayerInfoGIS(ADRESS_Layer.Data as KmlFileDataAdapter, link);
			var wfsdata = ADRESS_Layer.Data as QuarelixMapKmlDataAdapter;
			if (wfsdata.DisplayItems.IsNullOrEmpty()) {
				DorleZo.DialogManager.Alert(Overlay, "지도에서 조회된 수용가 정보가 없습니다.");
				return null;
			}
			// Only the first feature is checked for the key attribute; a later feature without it
			// throws and ends in the catch.
			if (wfsdata.DisplayItems.First().Attributes["SUY_PK_1"] == null) {
				return null;
			}
			return wfsdata.DisplayItems.Select(c => c.Attributes["SUY_PK_1"].Value.ToString()).ToList();
		}
		catch (Exception exc) {
			LogStr = $"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}";
			LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
			return null;
		}
	}
	/// <summary>
	/// Creates the theme layer if needed. If the toggled theme is checked and the zoom is outside
	/// its range, asks whether to jump to its minimum zoom. Then stores the list and redraws.
	/// </summary>
	public void ThemaMapUpdate(ThemeLayerInfo target, List<ThemeLayerInfo> list) {
		try {
			if (ThemaMapSectionLayer == null) {
				ThemaMapSectionLayer = new VectorLayer();
				ThemaMapSectionLayerStorage = new MapItemStorage();
				ThemaMapSectionLayer.Data = ThemaMapSectionLayerStorage;
				Map.Layers.Add(ThemaMapSectionLayer);
			}
			if (target.IsChecked) {
				// For a range of 12 to 18 and zoom 10, the prompt appears, and YES sets the zoom
				// to 12.
				if (MapZoomLevel > target.WmsMaxZoomLevel || MapZoomLevel < target.WmsMinZoomLevel) {
					var dialogResult=DorleZo.DialogManager.Confirm(Overlay, "  축척변경\r\n   -테마지도가 보이는 최소 축적으로 이동하시겠습니까?", null, false, false, false, DorleZo.MessageBoxIconType.WARN);
					if(dialogResult==DialogReturnType.YES) {
						MapZoomLevel = target.WmsMinZoomLevel;
					}
				}
			}
			ThemeLayerInfoList = list;
			ThemaMapUpdate();
		}
		catch (Exception exc) {
			DorleZo.DialogManager.Alert(Overlay, exc.Message);
			LogStr = $"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}";
			LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
		}

	}
	/// <summary>
	/// For each checked theme in zoom range, fetches a WMS image for the saved viewport at the
	/// map's pixel size and shows it. Out of range, it hides the element; unchecked, it removes the
	/// element.
	/// </summary>
	public void ThemaMapUpdate() {
		try {
			foreach (var themeLayer in ThemeLayerInfoList) {
				// Finds the theme's element by reference equality on Tag.
				var mapitem = ThemaMapSectionLayerStorage.Items.Where(c => c.Tag == themeLayer).FirstOrDefault() as MapCustomElement;
				if (themeLayer.IsChecked) {
					if (MapZoomLevel <= themeLayer.WmsMaxZoomLevel && MapZoomLevel >= themeLayer.WmsMinZoomLevel) {
						if (mapitem == null) {
							mapitem = new MapCustomElement();
							mapitem.Content = new Image() {
								Stretch = Stretch.Fill,
								IsHitTestVisible = false
							};
							mapitem.Tag = themeLayer;
							ThemaMapSectionLayerStorage.Items.Add(mapitem);
						}
						// Placeholders 0 to 3 are the bounding box, 4 and 5 the image size in
						// pixels, and 6 the lowercased WMS layer name.
						string wmsUrlTemplate = "https://api.vworld.kr/req/wms?key=YOUR_VWORLD_API_KEY&domain=https://app.example&"
						+ "service=WMS&version=1.3.0&request=GetMap"
						+ "&layers={6}"
						+ "&bbox={0},{1},{2},{3}"
						+ "&width={4}&height={5}"
						+ "&format=image/png&crs=EPSG:4326";
						// WMS 1.3.0 with EPSG:4326 uses latitude-first axes, so the box is given
						// as min latitude, min longitude, max latitude, max longitude.
						var url = string.Format(wmsUrlTemplate, _currentViewPort.BottomRight.Latitude, _currentViewPort.TopLeft.Longitude,
							 _currentViewPort.TopLeft.Latitude, _currentViewPort.BottomRight.Longitude, (int)Map.ActualWidth, (int)(Math.Floor(Map.ActualHeight)), themeLayer.WmsName?.ToLower());
						SetThemeLayerImageSource(mapitem, url);
					}
					// An element outside its range is hidden but kept, so zooming back reuses it.
					if(mapitem != null) {
						if (MapZoomLevel <= themeLayer.WmsMaxZoomLevel && MapZoomLevel >= themeLayer.WmsMinZoomLevel) {
							mapitem.Visible = true;
						}
						else {
							mapitem.Visible = false;
						}
					}
				}
				else {
					if (mapitem != null) {
						// Removes the element and its entry in imageSourceRequestDict together.
						imageSourceRequestDict.Remove(mapitem);
						ThemaMapSectionLayerStorage.Items.Remove(mapitem);
					}
				}
			}
		}
		catch (Exception exc) {
			LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}", LogType.ERROR, LogSrcType.PC);
		}
	}
	/// <summary>
	/// Opens the address search window. Its view model receives this instance, and the window call
	/// is not awaited.
	/// </summary>
	public void AddressSearchWindowOpen() {
		try {
			AddressSearchModel addressSearchModel = new AddressSearchModel(this);
			DorleZo.NewWindow.ShowWindowAsync<AddressSearchDialog, AddressSearchModel>(() => {
				return addressSearchModel;
			}, (vm) => {
				return vm.LoadAsync();
			});
		}
		catch (Exception exc) {
			LogStr = $"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}";
			LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
		}
	}
	/// <summary>
	/// Centers the 2D map on the chosen address, replaces the result marker, and moves the 3D page
	/// to the same center. It does nothing before the map has loaded.
	/// </summary>
	public async void SelectAddressMoveMap(double lat, double lon, vWorldAddressInfo info=null) {
		try {
			if (Map == null) { return; }
			Map.CenterPoint = new GeoPoint() { Latitude = lat, Longitude = lon };
			LocationMakrerInit();
			ExecScript($"MoveMap({Map.CenterPoint.GetX()},{Map.CenterPoint.GetY()})");
		}
		catch (Exception exc) {
			LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}", LogType.ERROR, LogSrcType.PC);
			LogStr = $"{AlraVio.Localization.Res.map_GetAltitudeInfoFailed}\r\n{exc.Message}";
			DorleZo.DialogManager.Alert(Overlay, LogStr);
		}
	}
	/// <summary>
	/// Creates the address layer on first use and leaves one marker at the current map center. The
	/// negative margin shifts the image up 35 and left 18.5 from that point.
	/// </summary>
	void LocationMakrerInit() {
		try {
			if (AddressLayer == null) {
				AddressLayer = new VectorLayer();
				AddressLayerStorage = new MapItemStorage();
				AddressLayer.Data = AddressLayerStorage;
				Map.Layers.Add(AddressLayer);
			}
			AddressLayerStorage?.Items.Clear();
			MapCustomElement test = new MapCustomElement() { Location = Map.CenterPoint };
			test.Content = new Image() {
				Margin = new Thickness(-18.5, -35, 0, 0),
				Source = _resourceDictionary["AddressResultPointMarkerImage"] as BitmapImage
			};
			test.Location = Map.CenterPoint;
			AddressLayerStorage?.Items.Add(test);
		}
		catch (Exception exc) {
			LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}", LogType.ERROR, LogSrcType.PC);
			LogStr = $"{AlraVio.Localization.Res.map_GetAltitudeInfoFailed}\r\n{exc.Message}";
			DorleZo.DialogManager.Alert(Overlay, LogStr);
		}
	}
	/// <summary>
	/// Centers the map on the point, then replaces the customer search marker there, with the same
	/// offset as the address marker.
	/// </summary>
	public void SuyonggaSearchResultMarker(GeoPoint point) {
		try {
			if (SuyonggaSearchAddressLayer == null) {
				SuyonggaSearchAddressLayer = new VectorLayer();
				SuyonggaSearchAddressLayerStorage = new MapItemStorage();
				SuyonggaSearchAddressLayer.Data = SuyonggaSearchAddressLayerStorage;
				Map.Layers.Add(SuyonggaSearchAddressLayer);
			}
			Map.CenterPoint = point;
			SuyonggaSearchAddressLayerStorage?.Items.Clear();
			MapCustomElement test = new MapCustomElement() { Location = Map.CenterPoint };
			test.Content = new Image() {
				Margin = new Thickness(-18.5, -35, 0, 0),
				Source = _resourceDictionary["SuyonggaLocationPointMarkerImage"] as BitmapImage
			};
			test.Location = Map.CenterPoint;
			SuyonggaSearchAddressLayerStorage?.Items.Add(test);
		}
		catch (Exception exc) {
			LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}", LogType.ERROR, LogSrcType.PC);
			LogStr = $"{AlraVio.Localization.Res.map_GetAltitudeInfoFailed}\r\n{exc.Message}";
			DorleZo.DialogManager.Alert(Overlay, LogStr);
		}
	}
	/// <summary>
	/// Awaits the altitude for the point and adds an annotation there in metres. It returns (true,
	/// altitude text); on failure it shows a dialog and returns (false, message).
	/// </summary>
	async Task<(bool, string)> CheckAltitude(double lat, double lon) {
		try {
			var annotation = new DorleZo.UcAltitudeAnnotation();  
			var altitude= await GetAlititude(lat, lon);
			annotation.Altitude = altitude;
			annotation.Unit = "m";
			annotation.Margin = new Thickness(-16, -36, 0, 0);
			MapCustomElement _altitudemapMarker = new MapCustomElement();
			_altitudemapMarker.Content = annotation;
			_altitudemapMarker.Location = new GeoPoint() {
				Latitude = lat,
				Longitude = lon
			};
			AltitudeLayerStorage?.Items.Add(_altitudemapMarker);
			return (true, $"{annotation.Altitude}");
		}
		catch (Exception exc) {
			LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}", LogType.ERROR, LogSrcType.PC);
			LogStr = $"{AlraVio.Localization.Res.map_GetAltitudeInfoFailed}\r\n{exc.Message}";
			DorleZo.DialogManager.Alert(Overlay, LogStr);
			return (false, LogStr);
		}
	}
	// GetAlititude: declared in MapBaseViewModel (the location map and QuarelixMapViewModel ask it too)

	#region Kml Layer Control

	public void UpdateMap(ObservableCollection<LayerInfo> layerlist, LanvoRix.GisPipeLayerType type = LanvoRix.GisPipeLayerType.BASE) {
		// Syncs map image layers with the check state of each row. Checked pipe rows are rebuilt
		// on every call so their name suffix follows type. Other checked rows are created once,
		// and unchecked rows are removed from the map and ActiveLayerList.
		try {
			if (Map == null) { return; }
			foreach (var row in layerlist) {
				if (row.IsChecked) {
					string layername = row.TargetLayerName;
					// A pipe row named "X" becomes "X_DIP" for DIP, and likewise for the other
					// types, while BASE leaves it as "X". The old layer is dropped first so the
					// new tile set is used.
					if (row.BaseLayerKey == GisBaseLayerKey.MAP__PIPE_LINE.ToString() || row.BaseLayerKey == GisBaseLayerKey.MAP__PIPE_SUPPLY_LINE.ToString()) {
						if (Map.Layers.Contains(row.ImageLayer)) {
							Map.Layers.Remove(row.ImageLayer);
							ActiveLayerList.Remove(row);
						}
						row.ImageLayer = null;

						switch (type) {
							case GisPipeLayerType.DEP:
								layername = layername + "_DEP";
								break;
							case GisPipeLayerType.DIP:
								layername = layername + "_DIP";
								break;
							case GisPipeLayerType.YMD:
								layername = layername + "_YMD";
								break;
							case GisPipeLayerType.TYPE:
								layername = layername + "_KIND";
								break;
						}
					}
					if (row.ImageLayer == null) {
						// Tiles come from TmsUrl for the chosen layer name, with one request at a
						// time and up to three attempts.
						var dataProvider = new QuarelixMapDataProvider(new QuarelixMapTileSource(layername, true) { UrlTemplate = TmsUrl });
						dataProvider.RequestOptions = new TileImageRequestOptions() {
							ParallelRequestCount = 1,
							Timeout = 1,
							MaxAttemptsCount = 3
						};

						// The layer name is the display name with parentheses removed.
						row.ImageLayer = new ImageLayer() {
							Name = row.DisplayName.Replace("(", "").Replace(")", ""),
							DataProvider = dataProvider
						};
					}
					// Adds the layer to the map and ActiveLayerList only if it is not already on
					// the map, and counts each such addition in Counting.
					if (!Map.Layers.Contains(row.ImageLayer)) {
						Map.Layers.Add(row.ImageLayer);
						row.Counting++;
						ActiveLayerList.Add(row);
					}
				}
				else {
					// An unchecked row whose layer is not on the map keeps its ImageLayer.
					if (row.ImageLayer != null) {
						if (Map.Layers.Contains(row.ImageLayer)) {
							Map.Layers.Remove(row.ImageLayer);
							row.ImageLayer = null;
							ActiveLayerList.Remove(row);
						}
					}
				}
			}
		}
		catch (Exception exc) {
			LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}", LogType.ERROR, LogSrcType.PC);
			LogStr = AlraVio.Localization.Res.map_GetAltitudeInfoFailed + "\r\n" + exc.Message;
		}
	}
	/// <summary>
	/// Queries each active layer in turn with a WFS bounding box and turns every returned feature
	/// into a GisShapeFeatureInfo with converted attributes. When at least one feature is found, it
	/// opens the property window with all of them.
	/// </summary>
	async void SelectFeature(CoordPoint points, double minX, double minY, double maxX, double maxY) {

		try {
			LayerInfo? item = null;

			List<GisShapeFeatureInfo> gisinfolist = new List<GisShapeFeatureInfo>();
			var ItemCount = 0;
			foreach (var row in ActiveLayerList) {
				int KmlIndex = 0;
				item = row;
				if (item == null) {
					return;
				}
				VectorLayer ADRESS_Layer = new VectorLayer();
				ADRESS_Layer.Data = new QuarelixMapKmlDataAdapter() {
					IsTransparencyBackground = true,
					IsFirstLoad = false
				};
				var adapter = ADRESS_Layer.Data as QuarelixMapKmlDataAdapter;
				// WfsBBoxUrl gets the layer name, a zero, then minX, minY, maxX and maxY.
				string layerLink = string.Format(WfsBBoxUrl, item.TargetLayerName, 0, minX, minY, maxX, maxY);
				await LoadLayerInfoGIS(adapter, layerLink);
				if (adapter.DisplayItems.Count() == 0) {
					ItemCount++;
					continue;
				}
				foreach (var mapItem in adapter.DisplayItems) {
					var attList = new Dictionary<string, string>();
					var info = new GisShapeFeatureInfo();
					info.LayerInfo = row;
					info.MapObjectItem = mapItem;
					info.LocationPoint = points;
					foreach (var item2 in mapItem.Attributes) {
						// The coordinates attribute holds space-separated "x,y" pairs; "127.1,37.5
						// 127.2,37.6" gives two points. A malformed pair throws and ends the whole
						// lookup in the catch.
						if (item2.Name == "coordinates") {
							var points2 = item2.Value.ToString().Split(' ');
							List<System.Windows.Point> points3 = new List<Point>();
							foreach (var mapPoint in points2) {
								var mapPoint2 = mapPoint.Split(',');
								points3.Add(new System.Windows.Point(double.Parse(mapPoint2[0]), double.Parse(mapPoint2[1])));
							}
							info.CoordiList = points3;
							continue;
						}
						else if (item2.Name == "LAYER") {
							continue;
						}
						// Keys and values go through the GIS conversion helpers. If the converted
						// key already exists, the raw name is used instead; if that exists too,
						// the attribute is dropped.
						var key = GisAttKeyConvert(info, item2.Name);
						var value = GisAttValueConvert(info, item2.Name, (item2.Value).ToString());
						if (!attList.ContainsKey(key)) {
							attList.Add(key, value);
						}
						else {
							if (!attList.ContainsKey(item2.Name)) {
								attList.Add(item2.Name, item2.Value.ToString());
							}
						}
						// The FTR_IDN attribute gives the feature's object code and a display name
						// of the layer name plus that id.
						if (item2.Name == "FTR_IDN") {
							info.DisplayName = row.DisplayName + " " + item2.Value.ToString();
							info.ObjectCode = item2.Value.ToString();
						}
					}
					if (info.DisplayName.IsNullOrEmpty()) {
						info.DisplayName = row.DisplayName ?? "";
					}
					info.AttList = attList;
					gisinfolist.Add(info);
					KmlIndex++;
				}
				ItemCount++;
			}
			if (!gisinfolist.Any()) {
				return;
			}

			var viewModel = new LayerPropertyViewModel(this);
			DorleZo.NewWindow.ShowWindowAsync<LayerPropertyDialog, LayerPropertyViewModel>(() => {
				return viewModel;
			}, (vm) => {
				return vm.LoadAsync(gisinfolist);
			});
		}
		catch (Exception exc) {
			LogStr = $"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}";
			LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
		}
	}

	/// <summary>
	/// Downloads the URL as text, encodes it back to UTF-8 bytes and loads them into the adapter.
	/// It returns false on any error, which goes only to the console.
	/// </summary>
	public async Task<bool> LoadLayerInfoGIS(KmlFileDataAdapter adapter, string url) {
		try {
			string xmlResponse = await _httpClient.GetStringAsync(url);
			using (MemoryStream memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(xmlResponse))) {
				adapter.LoadFromStream(memoryStream);
				return true;
			}
		}
		catch (HttpRequestException ex) {
			Console.WriteLine($"HTTP 오류: {ex.Message}");
			return false;
		}
		catch (Exception ex) {
			Console.WriteLine($"오류 발생: {ex.Message}");
			return false;
		}
	}
	/// <summary>
	/// Removes control characters 0x00 to 0x08, 0x0B, 0x0C and 0x0E to 0x1F, plus '&amp;', while
	/// tab, line feed and carriage return stay; "a&amp;b" becomes "ab".
	/// </summary>
	public static string ReplaceHexadecimalSymbols(string txt) {
		string r = "([\x00-\x08\x0B\x0C\x0E-\x1F\x26])";
		return Regex.Replace(txt, r, "", RegexOptions.Compiled);
	}

	#endregion

	/// <summary>
	/// Asks the address service for the point, where longitude comes first in the query. It adds an
	/// annotation with both address forms and returns (true, "first / second"). A non-OK status
	/// returns false without a dialog, and an exception shows one.
	/// </summary>
	async Task<(bool, string)> AddressSearch(double lat, double lon) {
		try {

			string link = $"https://api.vworld.kr/req/address?service=address&version=2.0&request=getaddress&key=YOUR_VWORLD_API_KEY&format=json&point={lon},{lat}&crs=epsg:4326&type=both&zipcode=true&simple=True";
			string driveAddress = "";
			string roadAddress = "";
			using (HttpResponseMessage response = await _httpClient.GetAsync(new Uri(link))) {
				if (response.StatusCode == System.Net.HttpStatusCode.OK) {
					var responseAsString = await response.Content.ReadAsStringAsync();
					var jsonNode = System.Text.Json.Nodes.JsonNode.Parse(responseAsString);
					using (var doc = System.Text.Json.JsonDocument.Parse(responseAsString)) {
						var root = doc.RootElement;
						if (root.TryGetProperty("response", out var responseElem)
						&& responseElem.TryGetProperty("result", out var resultElem)) {
							if (resultElem.ValueKind == System.Text.Json.JsonValueKind.Array) {
								// Reading element 0 of an empty array throws, which leads to the
								// catch and its dialog.
								var resultElemZero = resultElem[0];
								if (resultElemZero.TryGetProperty("text", out var resultValue)) {
									driveAddress = resultValue.GetString();
									// The second address is built only when exactly two results
									// come back; otherwise it stays "".
									if (resultElem.GetArrayLength() == 2) {
										var resultElemOne = resultElem[1];
										if (resultElemOne.TryGetProperty("structure", out var resultValue2)) {
											if (resultValue2.TryGetProperty("level1", out var level1Value)) {
												// Joins level1, level2, level4L, level5 and detail
												// with spaces; "A", "B" and "C" for level1, level2
												// and detail give "A B C".
												roadAddress = level1Value.GetString(); ;
											}
											if (resultValue2.TryGetProperty("level2", out var level2Value)) {
												roadAddress += " ";
												roadAddress += level2Value.GetString();
											}
											if (resultValue2.TryGetProperty("level4L", out var level4LValue)) {
												roadAddress += " ";
												roadAddress += level4LValue.GetString();
											}
											if (resultValue2.TryGetProperty("level5", out var level5Value)) {
												roadAddress += " ";
												roadAddress += level5Value.GetString();
											}
											if (resultValue2.TryGetProperty("detail", out var detailValue)) {
												roadAddress += " ";
												roadAddress += detailValue.GetString();
											}
										}
										else {
											LogUtil.AddLog($"structure element not exists", LogType.ERROR, LogSrcType.PC);
											roadAddress = null;
										}
									}
								}
								else {
									LogUtil.AddLog($"text element not exists", LogType.ERROR, LogSrcType.PC);
									roadAddress = null;
									driveAddress = null;
								}
							}
							else {
								LogUtil.AddLog($"{"result"} element type mismatch! Not Array! real type = {resultElem.ValueKind}", LogType.ERROR, LogSrcType.PC);
								roadAddress = null;
								driveAddress = null;
							}
						}
						else {
							roadAddress = null;
							driveAddress = null;
						}
						// The annotation is added after any OK response, even when both addresses
						// are null.
						if (ContextAddressLayer == null) {
							ContextAddressLayer = new VectorLayer();
							ContextAddressLayerStorage = new MapItemStorage();
							ContextAddressLayer.Data = ContextAddressLayerStorage;
							Map.Layers.Add(ContextAddressLayer);
						}

						var infoannotation = new DorleZo.UcAdressAnnotation();
						infoannotation.OldTypeAddress = driveAddress;
						infoannotation.NewTypeAddress = roadAddress;
						infoannotation.Margin = new Thickness(-16, -36, 0, 0);
						MapCustomElement mapMarker = new MapCustomElement();
						mapMarker.Content = infoannotation;
						mapMarker.Location = new GeoPoint() {
							Latitude = lat,
							Longitude = lon
						};
						ContextAddressLayerStorage.Items.Add(mapMarker);
					}
				}
				else {
					LogUtil.AddLog($"{response.ReasonPhrase}", LogType.ERROR, LogSrcType.PC);
					return (false, AlraVio.Localization.Res.map_GetAddrsyviZaFailed + "\r\n" + response.ReasonPhrase);
				}
			}
			return (true, driveAddress + " / " + roadAddress);
		}
		catch (Exception exc) {
			LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}", LogType.ERROR, LogSrcType.PC);
			LogStr = AlraVio.Localization.Res.map_GetAddrsyviZaFailed + "\r\n" + exc.Message;
			DorleZo.DialogManager.Alert(Overlay, LogStr);
			return (false, LogStr);
		}
	}

	#region << 각종 기능 삭제 + 파일로 분리 >>

	/// <summary>
	/// The property setter also switches the map cursor between Help and Arrow.
	/// </summary>
	public void LayerAttitudeViewModeChange(bool IsUse) {
		try {
			IsUseGisLayerAttributeView = IsUse;
		}
		catch (Exception exc) {
			LogStr = $"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}";
			LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
		}
	}


	#endregion
	/// <summary>
	/// Always clears the previous highlight first, so a null selection just clears it. Otherwise it
	/// shows the chosen feature on a new highlight layer, centers on it, and sends its shape to the
	/// 3D page.
	/// </summary>
	public void SelectedFeatureLayerSelectedChanged(LayerPropertyViewModel vm) {
		try {
			SelectedFeatureLayerRefresh();
			if (vm == null || vm.SelectedGisAttributeInfo == null) { return; }
			// The refresh above sets SelectedFeatureLayer to null, so a new layer with default
			// settings is built each time.
			if (SelectedFeatureLayer == null) {
				SelectedFeatureLayer = new VectorLayer();
				SelectedFeatureLayer.Data = new MapItemStorage();
				SelectedFeatureLayer.EnableSelection = false;
				SelectedFeatureLayer.EnableHighlighting = false;
			}
			var storage = SelectedFeatureLayer.Data as MapItemStorage;
			if (vm.SelectedGisAttributeInfo.LayerInfo.BaseLayerKey == GisBaseLayerKey.MAP__SMALL_BLOCK_AREA.ToString() || vm.SelectedGisAttributeInfo.LayerInfo.BaseLayerKey == GisBaseLayerKey.MAP__BUSINESS_AREA.ToString()) {
				// Small-block and business-area features are drawn at 0.1 opacity.
				SelectedFeatureLayer.Opacity = 0.1;
			}
			else {
				SelectedFeatureLayer.ShapeTitleOptions = null;
			}

			if (!Map.Layers.Contains(SelectedFeatureLayer)) {
				Map.Layers.Add(SelectedFeatureLayer);
			}
			// Line features are restyled red with thickness 2.
			if (vm.SelectedGisAttributeInfo.MapObjectItem as MapPolyline is MapPolyline polyline) {
				polyline.Fill = System.Windows.Media.Brushes.Red;
				polyline.Stroke = System.Windows.Media.Brushes.Red;
				polyline.StrokeStyle = new StrokeStyle() { Thickness = 2 };
			}
			storage.Items.Add(vm.SelectedGisAttributeInfo.MapObjectItem);
			// Exact type checks, so subclasses of these shapes leave the center unchanged.
			if (vm.SelectedGisAttributeInfo.MapObjectItem.GetType() == typeof(MapPolyline)) {
				Map.CenterPoint = (vm.SelectedGisAttributeInfo.MapObjectItem as MapPolyline).GetCenter();
			}
			else if (vm.SelectedGisAttributeInfo.MapObjectItem.GetType() == typeof(MapCustomElement)) {
				Map.CenterPoint = (vm.SelectedGisAttributeInfo.MapObjectItem as MapCustomElement).Location;
			}
			else if (vm.SelectedGisAttributeInfo.MapObjectItem.GetType() == typeof(MapPath)) {
				Map.CenterPoint = (vm.SelectedGisAttributeInfo.MapObjectItem as MapPath).GetCenter();
			}
			if (Map3D != null) {
				Map3DFeatureCollectionRemove();
				ExecScript($"MoveMap({Map?.CenterPoint.GetX()},{Map?.CenterPoint.GetY()})");
				// Called with null, so it only refreshes MapZoomLevel and does not reload
				// overlays.
				OnMapZoomLevelChange(null);
				// The layer's shape type chooses which 3D call is made; a polygon's points are
				// read through ISupportCoordPoints.
				if (vm.SelectedGisAttributeInfo.LayerInfo.ShapeType == ShapeType.Polygon) { 
					var polylinemapitem = vm.SelectedGisAttributeInfo.MapObjectItem as MapPath;
					if(polylinemapitem != null) {
						var Polypoints=((ISupportCoordPoints)polylinemapitem).Points;
						if (!Polypoints.IsNullOrEmpty()) {
							IEnumerable<Point> points = Polypoints.Select(c => new Point() {
								X = c.GetX(),
								Y = c.GetY()
							});
							string jsonPoints = System.Text.Json.JsonSerializer.Serialize(points);
							ExecScript($"AddMapPolygonSectionArray({jsonPoints})");
						}
					}
				}
				else if (vm.SelectedGisAttributeInfo.LayerInfo.ShapeType == ShapeType.Line) { 
					var lineitem = vm.SelectedGisAttributeInfo.MapObjectItem as MapPolyline;
					if(lineitem !=null) {
						IEnumerable<Point> points = lineitem.Points.Select(c => new Point() {
							X = c.GetX(),
							Y = c.GetY()
						});
						string jsonPoints = System.Text.Json.JsonSerializer.Serialize(points);
						ExecScript($"AddMapLineSectionArray({jsonPoints})");
					}
				}
				else if(vm.SelectedGisAttributeInfo.LayerInfo.ShapeType == ShapeType.Point) { 
					var markeritem = vm.SelectedGisAttributeInfo.MapObjectItem as MapCustomElement;
					if (markeritem != null) {
						Point points = new Point() {
							X = markeritem.Location.GetX(),
							Y = markeritem.Location.GetY()
						};
						string jsonPoints = System.Text.Json.JsonSerializer.Serialize(points);
						ExecScript($"AddMapPointSectionArray({jsonPoints})");
					}
				}
			}
		}
		catch (Exception exc) {
			LogStr = $"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}";
			LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
		}
	}
	/// <summary>
	/// Sends script to the 3D page without waiting for a result. It does nothing until CoreWebView2
	/// exists, so callers need no null checks.
	/// </summary>
	private async void ExecScript(string script) {
		var webView = _map3D?.CoreWebView2;
		if (webView is null) return;
		_ = webView.ExecuteScriptAsync(script);
	}
	/// <summary>
	/// Clears the polygon, line and point highlights from the 3D page by object name.
	/// </summary>
	private void Map3DFeatureCollectionRemove() {
		try {
			ExecScript("RemoveObject('MapPolygon')");
			ExecScript("RemoveObject('MapLine')");
			ExecScript("RemoveObject('MapDot')");
		}
		catch (Exception exc) {
			LogStr = $"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}";
			LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
		}
	}
	/// <summary>
	/// Takes the highlight layer off the map, empties it, forgets it, and clears the 3D highlights
	/// as well.
	/// </summary>
	public void SelectedFeatureLayerRefresh() {
		try {
			if (Map.Layers.Contains(SelectedFeatureLayer)) {
				Map.Layers.Remove(SelectedFeatureLayer);
			}
			if (SelectedFeatureLayer != null) {
				var storage = SelectedFeatureLayer.Data as MapItemStorage;
				storage?.Items.Clear();
				SelectedFeatureLayer = null;
			}
			Map3DFeatureCollectionRemove();
		}
		catch (Exception exc) {
			LogStr = $"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}";
			LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
		}
	}
	/// <summary>
	/// Splits the saved viewport into a 2-by-2 grid and gives each checked data layer one WMS image
	/// per cell; unchecked layers lose their cells. With isViewChange, the stored layers and filter
	/// are reused.
	/// </summary>
	public void DataLayerUpdate(ObservableCollection<LayerInfo> layerinfos, string filter, bool isViewChange=false) {
		try {
			if (DataLayer == null) {
				DataLayer = new VectorLayer();
				DataLayerStorage = new MapItemStorage();
				DataLayer.Data = DataLayerStorage;
				Map.Layers.Add(DataLayer);
			}
			if (!isViewChange) {
				DataLayerInfos = layerinfos;
				Cql_filter = filter;
			}
			if (DataLayerInfos.IsNullOrEmpty()) { return; }
			double minX = _currentViewPort.TopLeft.Longitude;
			// Despite the names, maxY holds the bottom edge latitude, which is the smaller one,
			// and minY the top.
			double maxY = _currentViewPort.BottomRight.Latitude;
			double maxX = _currentViewPort.BottomRight.Longitude;
			double minY = _currentViewPort.TopLeft.Latitude;

			double[] xBoundaries = new double[3];
			for (int i = 0; i <= 2; i++) {
				// Longitudes 127.0 to 127.2 give boundaries 127.0, 127.1 and 127.2.
				xBoundaries[i] = minX + (maxX - minX) * (i / 2.0);
			}
			double[] yBoundaries = new double[3];
			for (int i = 0; i <= 2; i++) {
				// Runs from bottom to top, so row 0 is the lower half of the view.
				yBoundaries[i] = maxY + (minY - maxY) * (i / 2.0);
			}
			// Each cell is requested at half the map size, rounded down; a width of 1001 gives
			// 500.
			int pixelWidth = (int)Math.Floor(Map.ActualWidth / 2.0);
			int pixelHeight = (int)Math.Floor(Map.ActualHeight / 2.0);
			foreach (var item in DataLayerInfos) {
				if (!item.IsChecked) {
					for (int i = 0; i < 2; i++) {
						for (int j = 0; j < 2; j++) {
							var tag = $"{item.DisplayName}_{i}_{j}";
							var image = DataLayerStorage.Items.FirstOrDefault(x => x.Tag?.ToString() == tag) as MapCustomElement;

							if (image != null) {
								imageSourceRequestDict.Remove(image);
								DataLayerStorage.Items.Remove(image);
							}
						}
					}
				}
				else { 
					for (int i = 0; i < 2; i++) {
						for (int j = 0; j < 2; j++) {
							var tag = $"{item.DisplayName}_{i}_{j}";
							var image = DataLayerStorage.Items.FirstOrDefault(x => x.Tag?.ToString() == tag) as MapCustomElement;

							if (image == null) {
								image = new MapCustomElement();
								image.Content = new Image() {
									Stretch = Stretch.Fill,
									IsHitTestVisible = false
								};
								image.Tag = tag;
								DataLayerStorage.Items.Add(image);
							}

							double minLon = xBoundaries[j];
							double maxLon = xBoundaries[j + 1];
							double minLat = yBoundaries[i];
							double maxLat = yBoundaries[i + 1];
						// WmsBBoxUrl gets the layer name, the cell's min/max longitude and
						// latitude, and the pixel size; the stored filter is appended as is.
						string wmsUrlTemplate = string.Format(WmsBBoxUrl, item.TargetLayerName, minLon, minLat, maxLon, maxLat, pixelWidth, pixelHeight);
							string url = wmsUrlTemplate + Cql_filter;
						// GeoPoint takes latitude then longitude, so this anchors the image at the
						// cell's top-left corner.
						var image2Point = new GeoPoint(maxLat, minLon);
						SetDataLayerImageSource(image, url, image2Point,pixelWidth,pixelHeight);
						}
					}
				}
			}
		}
		catch (Exception exc) {
			LogStr = $"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}";
			LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
		}
	}
}
#region JsWeb
// JsPoint: the copy built is JsPoint.cs (properties, so System.Text.Json serializes it)
#endregion
