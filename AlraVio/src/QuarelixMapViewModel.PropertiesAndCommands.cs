/*
 * Exposes the map view model's bindable state and its commands. Most properties store into a
 * backing field through SetProperty, which raises change notification only when the value differs.
 * Setting Maplayerlegenttype also sets FilterParameter, and TargetLayerName is computed from the
 * same backing field on every read. Each command is created on first access and cached in its
 * backing field, so bindings keep getting the same instance. Only two handlers are defined here,
 * for the topographic-section toggle and legend-item checks; both log any exception and reset
 * IsBusy instead of letting it propagate.
 */
using CommunityToolkit.Mvvm.Input;
using DevExpress.Map;
using DevExpress.Xpf.Map;
using LanvoRix;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace AlraVio
{
    public partial class QuarelixMapViewModel : MapBaseViewModel
    {
        #region Map properties

        /// <summary>
        /// Maps the chosen legend type to the data column used for filtering, for example
        /// BUILDSTATUS yields "PROJECT_COMPANY_MAP_ID" and METERUNIT_WORK_BOARD yields
        /// "METER_DURABILITY". The mapping runs after SetProperty even when the value is unchanged,
        /// so FilterParameter is rewritten on every assignment. No notification is raised for
        /// FilterParameter or TargetLayerName, so readers must query them again after the type
        /// changes.
        /// </summary>
        public MapLayerLegendType Maplayerlegenttype
        {
            get
            {
                return _maplayerlegenttype;
            }
            set
            {
                SetProperty(ref _maplayerlegenttype, value);

                // PROJECT and PROJECT_TARGET share the same filter column, so both filter on
                // "PROJECT_ID".
                if (_maplayerlegenttype == MapLayerLegendType.PROJECT || _maplayerlegenttype == MapLayerLegendType.PROJECT_TARGET)
                {
                    FilterParameter = "PROJECT_ID";
                }
                else if (_maplayerlegenttype == MapLayerLegendType.COM_TYPE)
                {
                    FilterParameter = "ISP_COMM_TYPE";
                }
                else if (_maplayerlegenttype == MapLayerLegendType.VENDOR)
                {
                    FilterParameter = "CONS_COMPANY_ID";
                }
                else if (_maplayerlegenttype == MapLayerLegendType.PROTOCOL_TYPE)
                {
                    FilterParameter = "PROTOCOL_TYPE";
                }
                else if (_maplayerlegenttype == MapLayerLegendType.BUILDSTATUS)
                {
                    FilterParameter = "PROJECT_COMPANY_MAP_ID";
                }
                else if (_maplayerlegenttype == MapLayerLegendType.METERUNIT_WORK_BOARD)
                {
                    FilterParameter = "METER_DURABILITY";
                }
                else
                {
                    // Any legend type not listed above clears the filter column to an empty
                    // string, not null.
                    FilterParameter = "";
                }
            }
        }

        /// <summary>
        /// Computed from the legend-type field on each read rather than stored. PROJECT_TARGET and
        /// BUILDSTATUS both resolve to "V1_ProjectSuyongga", while PROJECT resolves to
        /// "V1_SuyonggaBusiness". Unlisted types return string.Empty.
        /// </summary>
        public string TargetLayerName
        {
            get
            {
                // Starts as string.Empty so a legend type with no branch below returns an empty
                // name instead of null.
                string lRetVal = string.Empty;
                if (_maplayerlegenttype == MapLayerLegendType.PROJECT)
                {
                    lRetVal = "V1_SuyonggaBusiness";
                }
                else if (_maplayerlegenttype == MapLayerLegendType.PROJECT_TARGET)
                {
                    lRetVal = "V1_ProjectSuyongga";
                }
                else if (_maplayerlegenttype == MapLayerLegendType.VENDOR)
                {
                    lRetVal = "V1_VendorSuyongga";
                }
                else if (_maplayerlegenttype == MapLayerLegendType.COM_TYPE)
                {
                    lRetVal = "V1_ISPSuyongga";
                }
                else if (_maplayerlegenttype == MapLayerLegendType.PROTOCOL_TYPE)
                {
                    lRetVal = "V1_ProtocolSuyongga";
                }
                else if (_maplayerlegenttype == MapLayerLegendType.BUILDSTATUS)
                {
                    lRetVal = "V1_ProjectSuyongga";
                }
                 else if (_maplayerlegenttype == MapLayerLegendType.METERUNIT_WORK_BOARD)
                {
                    lRetVal = "V1_MeterOld";
                }
                return lRetVal;
            }
        }

        public bool IsMeterUnitFileterLegend
        {
            get { return _isMeterUnitFileterLegend; }
            set { SetProperty(ref _isMeterUnitFileterLegend, value); }
        }

        /// <summary>
        /// Plain auto-property without change notification; its value is written by the
        /// Maplayerlegenttype setter and stays valid only until the legend type changes again.
        /// </summary>
        public string FilterParameter { get; set; }

        public bool IsThemeMapOn
        {
            get { return _isThemeMapOn; }
            set { SetProperty(ref _isThemeMapOn, value); }
        }
        public List<ThemeMapInfo> ThemeMapInfoList
        {
            get { return _themeMapInfoList; }
            set
            {
                // Assigning a new list replaces the reference; changes made inside the existing
                // list raise no notification here.
                SetProperty(ref _themeMapInfoList, value);
            }
        }
        public ObservableCollection<ThemeLayerInfo> ActiveThemeMapList
        {
            get { return _activeThemeMapList; }
            set { SetProperty(ref _activeThemeMapList, value); }
        }
        public bool IsActiveThemeMapVisible
        {
            get { return _isActiveThemeMapVisible; }
            set { SetProperty(ref _isActiveThemeMapVisible, value); }
        }

        public bool UseAutoSelect
        {
            get { return _useAutoSelect; }
            set { SetProperty(ref _useAutoSelect, value); }
        }

        public bool IsLegendVisible
        {
            get { return _isLegendVisible; }
            set { SetProperty(ref _isLegendVisible, value); }
        }

        public BitmapImage ThemeMapLegendImage
        {
            get { return _themeMapLegendImage; }
            set { SetProperty(ref _themeMapLegendImage, value); }
        }
        public MapItemStorage WorkHistoryPathData
        {
            get { return _workHistoryPathData; }
            set { SetProperty(ref _workHistoryPathData, value); }
        }
        // 수용가 레이어 
        public List<SuyonggaMapDot> SelectedCustomList
        {
            get { return _SelectedCustomList; }
            set
            {
                // The count is derived from this list, so its notification is raised explicitly
                // after the list is stored.
                SetProperty(ref _SelectedCustomList, value);
                // Raised even when SetProperty found the same reference, so a view showing the
                // count rereads it on every assignment.
                OnPropertiesChanged(nameof(SelectedSuyonggaCount));
            }
        }
        public int SelectedSuyonggaCount
        {
            // Reads Count directly from the backing list, so the list must be non-null whenever
            // this getter runs, or a NullReferenceException results.
            get { return _SelectedCustomList.Count; }
        }

        public Dictionary<string, MapPath> ShapeDict
        {
            get { return _shapeDict; }
            // Replacing the dictionary notifies bindings, but adding or removing entries in the
            // current dictionary does not.
            set { SetProperty(ref _shapeDict, value); }
        }
        public string SelectedShapeBlockName
        {
            get { return _selectedShapeBlockName; }
            set { SetProperty(ref _selectedShapeBlockName, value); }
        }
        public List<string> InValidShapeBlocks
        {
            get { return _inValidShapeBlocks; }
            set { SetProperty(ref _inValidShapeBlocks, value); }
        }
        public DataTemplate ShapeTileTemplete
        {
            get { return _shapeTileTemplete; }
            set { SetProperty(ref _shapeTileTemplete, value); }
        }
        /// <summary>
        /// Together with BoundingBoxBottomRight this holds two opposite corners of a bounding box,
        /// as GeoPoint values.
        /// </summary>
        public GeoPoint BoundingBoxTopLeft
        {
            get { return _boundingBoxTopLeft; }
            set { SetProperty(ref _boundingBoxTopLeft, value); }
        }
        public GeoPoint BoundingBoxBottomRight
        {
            get { return _boundingBoxBottomRight; }
            set { SetProperty(ref _boundingBoxBottomRight, value); }
        }
        /// <summary>
        /// Holds the map control's rendered width as a double; it only changes when something
        /// assigns it.
        /// </summary>
        public double MapActualWidth
        {
            get { return _mapActualWidth; }
            set { SetProperty(ref _mapActualWidth, value); }
        }
        public double MapActualHeight
        {
            get { return _mapActualHeight; }
            set { SetProperty(ref _mapActualHeight, value); }
        }

        /// <summary>
        /// Typed as Visibility rather than bool, so a binding can use it directly without a
        /// converter.
        /// </summary>
        public Visibility IsItemLegendVisible
        {
            get { return _isItemLegendVisible; }
            set { SetProperty(ref _isItemLegendVisible, value); }
        }

        public ObservableCollection<SelectableItemViewModel<object>> LegendItems
        {
            // Created lazily on first read and never replaced, because there is no setter.
            // Bindings therefore keep one collection instance, and code must clear or modify it in
            // place.
            get
            {
                if (_legenditems == null)
                {
                    _legenditems = new ObservableCollection<SelectableItemViewModel<object>>();
                }
                return _legenditems;
            }
        }

        public bool IsLegendItemCheck
        {
            get { return _isLegendItemCheck; }
            set { SetProperty(ref _isLegendItemCheck, value); }
        }

        #endregion

        #region Commands

        public ICommand CloseCommand
        {
            get
            {
                // Every command below follows the same pattern: ??= builds the RelayCommand only
                // when the backing field is null, then returns the cached instance on later reads.
                return _closeCommand ??= new RelayCommand<object>(OnClose);
            }
        }

        public ICommand MapMouseLeftButtonDownCommand
        {
            get
            {
                // The second delegate is the CanExecute predicate. RelayCommand consults it, with
                // the same parameter, before a bound control may execute the command.
                return _mapMouseLeftButtonDownCommand
                    ??= new RelayCommand<object>(OnMapMouseLeftButtonDown, CanMapMouseLeftButtonDown);
            }
        }

        public ICommand MapMouseRightButtonDownCommand
        {
            get
            {
                return _mapMouseRightButtonDownCommand
                    ??= new RelayCommand<object>(OnMapMouseRightButtonDown, CanMapMouseRightButtonDown);
            }
        }

        public ICommand MapMouseMoveCommand
        {
            get
            {
                return _mapMouseMoveCommand
                    ??= new RelayCommand<object>(OnMapMouseMove, CanMapMouseMove);
            }
        }

        public ICommand MapZoomLevelChangeCommand
        {
            get
            {
                return _mapZoomLevelChangeCommand
                    ??= new RelayCommand<object>(OnMapZoomLevelChange, CanMapZoomLevelChange);
            }
        }

        public ICommand MapLostMouseCaptureCommand
        {
            get
            {
                return _mapLostMouseCaptureCommand
                    ??= new RelayCommand<object>(OnMapLostMouseCapture, CanMapLostMouseCapture);
            }
        }

        public ICommand MapMouseDoubleClickCommand
        {
            get
            {
                return _mapMouseDoubleClickCommand
                    ??= new RelayCommand<object>(OnMapMouseDoubleClick, CanMapMouseDoubleClick);
            }
        }

        public ICommand MapMouseLeftButtonUpCommand
        {
            get
            {
                return _mapMouseLeftButtonUpCommand
                    ??= new RelayCommand<object>(OnMapMouseLeftButtonUp, CanMapMouseLeftButtonUp);
            }
        }

        public ICommand MapContextMenuCommand
        {
            get
            {
                return _mapContextMenuCommand
                    ??= new RelayCommand<object>(OnMapContextMenu, CanMapContextMenu);
            }
        }

        public ICommand TestCommand
        {
            get
            {
                return _testCommand
                    ??= new RelayCommand<object>(async (obj) =>
                {
                    return;
                });
            }
        }
        public ICommand RoadViewCommand
        {
            get
            {
                // Typed on a (double, double) tuple, so the command parameter must be that tuple;
                // other argument types do not match the command's parameter type.
                return _roadViewCommand
                    ??= new RelayCommand<(double, double)>(OnRoadView, CanRoadView);
            }
        }
        public ICommand ShowAddressCommand
        {
            get
            {
                return _showAddressCommand
                    ??= new RelayCommand<(double, double)>(OnShowAddress, CanShowAddress);
            }
        }
        public ICommand CheckElevationCommand
        {
            get
            {
                return _checkElevationCommand
                    ??= new RelayCommand<(double, double)>(OnCheckElevation, CanCheckElevation);
            }
        }

        public ICommand MapLoadCommand
        {
            get
            {
                return _mapLoadCommand
                    ??= new RelayCommand<object>(OnMapLoad, CanMapLoad);
            }
        }

        public ICommand MapRefreshCommand
        {
            get
            {
                return _mapRefreshCommand
                    ??= new RelayCommand<object>(OnMapRefresh, CanMapRefresh);
            }
        }


        public ICommand MapSelectionChangedCommand
        {
            get
            {
                return _mapSelectionChangedCommand
                    ??= new RelayCommand<object>(OnMapSelectionChanged, CanMapSelectionChanged);
            }
        }

        public ICommand ImageLayerViewportChangedCommand
        {
            get
            {
                return _imageLayerViewportChangedCommand
                    ??= new RelayCommand<object>(OnImageLayerViewportChanged, CanImageLayerViewportChanged);
            }
        }

        public ICommand ChangeMapProviderCommand
        {
            get
            {
                return _changeMapProviderCommand
                    ??= new RelayCommand<object>(OnChangeMapProvider, CanChangeMapProvider);
            }
        }

        public ICommand ChangeMapTypeCommand
        {
            get
            {
                return _changeMapTypeCommand
                    ??= new RelayCommand<object>(OnChangeMapType, CanChangeMapType);
            }
        }
        /// <summary>
        /// Returns true for any argument, so the map-provider command is always enabled.
        /// </summary>
        private bool CanChangeMapProvider(object obj)
        {
            return true;
        }

        // OnChangeMapProvider: the copy built is in QuarelixMapViewModel.MarkersAndCommandHandlers.cs (this repeat used a map-provider list, layer list and web-view fields that exist nowhere)

        private bool CanChangeMapType(object obj)
        {
            // Returns true for any argument, so the map-type command is always enabled.
            return true;
        }

        // OnChangeMapType: the copy built is in QuarelixMapViewModel.MarkersAndCommandHandlers.cs (this repeat used provider/map-type fields that exist nowhere)


        public ICommand ThemeMapToggleCommand
        {
            get
            {
                return _themeMapToggleCommand
                    ??= new RelayCommand<object>(OnThemeMapToggle, CanThemeMapToggle);
            }
        }

        private bool CanThemeMapToggle(object obj)
        {
            // Returns true for any argument, so the theme-map toggle command is always enabled.
            return true;
        }

        // OnThemeMapToggle: the copy built is in QuarelixMapViewModel.AddressSearchThemeMapAndSection.cs (this repeat used a legend download service and provider list that exist nowhere)

        public ICommand ThemeMapItemToggleCommand
        {
            get
            {
                return _themeMapItemToggleCommand
                    ??= new RelayCommand<object>(OnThemeMapItemToggle, CanThemeMapItemToggle);
            }
        }

        private bool CanThemeMapItemToggle(object obj)
        {
            return true;
        }

        // OnThemeMapItemToggle: the copy built is in QuarelixMapViewModel.AddressSearchThemeMapAndSection.cs

        public ICommand AutoThemeMapToggleCommand
        {
            get
            {
                return _autoThemeMapToggleCommand
                    ??= new RelayCommand<object>(OnAutoThemeMapToggle, CanAutoThemeMapToggle);
            }
        }

        private bool CanAutoThemeMapToggle(object obj)
        {
            return true;
        }

        // OnAutoThemeMapToggle: the copy built is in QuarelixMapViewModel.MarkersAndCommandHandlers.cs

        public ICommand SearchAddressCommand
        {
            get
            {
                return _searchAddressCommand
                    ??= new RelayCommand<object>(OnSearchAddress, CanSearchAddress);
            }
        }

        private bool CanSearchAddress(object obj)
        {
            // Returns true for any argument, so the address-search command is always enabled.
            return true;
        }

        // OnSearchAddress: the copy built is in QuarelixMapViewModel.AddressSearchThemeMapAndSection.cs (opens AddressSearchDialog; this repeat used a document service that exists nowhere)

        public ICommand MapClearCommand
        {
            get
            {
                return _mapClearCommand
                    ??= new RelayCommand<object>(OnMapClear, CanMapClear);
            }
        }

        private bool CanMapClear(object obj)
        {
            // Returns true for any argument, so the map-clear command is always enabled.
            return true;
        }

        // OnMapClear: the copy built is in QuarelixMapViewModel.MarkersAndCommandHandlers.cs (this repeat used dot-shape and tile-polygon members that exist nowhere)

        public ICommand TopographysectionToggleCommand
        {
            get
            {
                return _topographysectionToggleCommand
                    ??= new RelayCommand<object>(OnTopographysectionToggle, CanTopographysectionToggle);
            }
        }

        private bool CanTopographysectionToggle(object obj)
        {
            // Returns true for any argument, so the guard in OnTopographysectionToggle never
            // returns early.
            return true;
        }

        /// <summary>
        /// Does not flip _isTopographysectionOn itself; it reacts to the flag's current value. When
        /// the flag is off, the cursor returns to an arrow and any drawn section line is removed.
        /// When it is on, the cursor becomes a pen for drawing.
        /// </summary>
        private void OnTopographysectionToggle(object obj)
        {
            try
            {
                // Repeats the CanExecute check so a direct call follows the same rule as the bound
                // command.
                if (!CanTopographysectionToggle(obj))
                    return;

                // Logs the flag's current value, not the command parameter.
                LogUtil.AddLog($"지형단면도 : obj={_isTopographysectionOn}");

                if (!_isTopographysectionOn)
                {
                    MapCursor = Cursors.Arrow;
                    // The null check keeps a toggle-off before anything is drawn, or a second
                    // toggle-off, from calling Remove with a null item.
                    if (_topographysectionPolyLine != null)
                    {
                        // Removes the line from the layer's Items so it disappears from the map
                        // before the reference is dropped.
                        TopographysectionLayerData.Items.Remove(_topographysectionPolyLine);
                        // Clearing the reference lets the next section start from nothing, and it
                        // makes a later toggle-off skip the removal.
                        _topographysectionPolyLine = null;
                    }
                }
                else
                {
                    MapCursor = Cursors.Pen;
                }
            }
            catch (Exception xx)
            {
                // Resets the busy flag so a busy indicator does not stay on after a failure.
                IsBusy = false;
                // Builds one error text of exception type, message and stack trace separated by
                // CRLF, stores it in LogStr and then writes it to the log as an ERROR entry.
                LogStr = $"{xx.GetType()}\r\n{xx.Message}\r\n{xx.StackTrace}";
                LogUtil.AddLog(LogStr, LogType.ERROR);
            }
        }

        public ICommand LegendItemCheckedCommand
        {
            get
            {
                return _legendItemCheckedCommand
                    ??= new RelayCommand<object>(OnLegendItemChecked, CanLegendItemChecked);
            }
        }

        private bool CanLegendItemChecked(object obj)
        {
            // Returns true for any argument, so the guard in OnLegendItemChecked never returns
            // early.
            return true;
        }

        /// <summary>
        /// Logs every invocation, but refreshes the layer only when the parameter is a
        /// SelectableItemViewModel&lt;object&gt;; any other parameter, including null, is logged
        /// and ignored.
        /// </summary>
        private void OnLegendItemChecked(object obj)
        {
            try
            {
                if (!CanLegendItemChecked(obj))
                    return;

                LogUtil.AddLog($"레전드 아이템 체크 : obj={obj}");
                if (obj is SelectableItemViewModel<object> item)
                {
                    // The matched item is not passed on; SpreadLayerUpdate is called without
                    // arguments after every qualifying check change.
                    SpreadLayerUpdate();
                }
            }
            catch (Exception xx)
            {
                // Same recovery as in OnTopographysectionToggle: clear the busy flag, then log the
                // exception type, message and stack trace as an ERROR entry.
                IsBusy = false;
                LogStr = $"{xx.GetType()}\r\n{xx.Message}\r\n{xx.StackTrace}";
                LogUtil.AddLog(LogStr, LogType.ERROR);
            }
        }

        public ICommand Map3DWebViewLoadedCommand
        {
            get
            {
                return _map3DWebViewLoadedCommand
                    ??= new RelayCommand<object>(OnMap3DLoad, CanMap3DLoad);
            }
        }

        public ICommand ChangeDisplayItemsCommand
        {
            get
            {
                // The parameter is a whole sequence of selectable items, so a bound control passes
                // the full set of display items in one execution.
                return _changeDisplayItemsCommand
                    ??= new RelayCommand<IEnumerable<SelectableItemViewModel<object>>>(OnChangeDisplayItems, CanChangeDisplayItems);
            }
        }

        public ICommand MapMoveCommand
        {
            get
            {
                // Tuple element names exist only at compile time, so a caller must put longitude
                // first and latitude second.
                return _mapMoveCommand
                    ??= new RelayCommand<(double lon, double lat)>(OnMapMove, CanMapMove);
            }
        }

        public ICommand MapMoveScreenCommand
        {
            get
            {
                // Takes screen coordinates (x, y), unlike MapMoveCommand, which takes geographic
                // longitude and latitude.
                return _mapMoveScreenCommand
                    ??= new RelayCommand<(double x, double y)>(OnMapMoveScreen, CanMapMoveScreen);
            }
        }

        public ICommand SuyonggaDisplayItemsChangeCommand
        {
            get
            {
                // Typed on IEnumerable<SuyonggaMapDot>, so the parameter carries the set of dots
                // to display rather than a single item.
                return _suyonggaDisplayItemsChangeCommand
                    ??= new RelayCommand<IEnumerable<SuyonggaMapDot>>(OnSuyonggaDisplayItemsChange, CanSuyonggaDisplayItemsChange);
            }
        }

        #endregion
    }
}
