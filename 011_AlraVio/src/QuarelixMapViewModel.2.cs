using CommunityToolkit.Mvvm.Input;
using DevExpress.Map;
using DevExpress.Xpf.Map;
using LanvoRix;
using FensaTia.Controls;
using FensaTia.Helpers;
using DorleZo;
using Microsoft.Xaml.Behaviors.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using GeoCoordinate = DorleZo.GeoCoordinate;

namespace AlraVio
{
    public partial class QuarelixMapViewModel : MapBaseViewModel
    {
        #region Map properties

        public MapLayerLegendType Maplayerlegenttype
        {
            get
            {
                return _maplayerlegenttype;
            }
            set
            {
                SetProperty(ref _maplayerlegenttype, value);

                // Setting the legend type also picks the column name that legend filtering works
                // on. The project and its unit-project split share one column, and any legend type
                // without a branch here clears the filter to an empty string.
                if (_maplayerlegenttype == MapLayerLegendType.업무 || _maplayerlegenttype == MapLayerLegendType.사업_단위사업_구분)
                {
                    FilterParameter = "PROJECT_ID";
                }
                else if (_maplayerlegenttype == MapLayerLegendType.ISP)
                {
                    FilterParameter = "ISP_COMM_TYPE";
                }
                else if (_maplayerlegenttype == MapLayerLegendType.업체_집중국설치취수_상세)
                {
                    FilterParameter = "CONS_COMPANY_ID";
                }
                else if (_maplayerlegenttype == MapLayerLegendType.전송방식)
                {
                    FilterParameter = "PROTOCOL_TYPE";
                }
                else if (_maplayerlegenttype == MapLayerLegendType.지자체)
                {
                    FilterParameter = "PROJECT_COMPANY_MAP_ID";
                }
                else if (_maplayerlegenttype == MapLayerLegendType.수도계량기상태)
                {
                    FilterParameter = "METER_DURABILITY";
                }
                else
                {
                    FilterParameter = "";
                }
            }
        }

        /// <summary>
        /// Read-only layer name for the current legend type, worked out on each read and not
        /// stored. Two legend types map to the same project layer, and any type without a branch
        /// returns an empty string, so callers must treat empty as "no layer".
        /// </summary>
        public string TargetLayerName
        {
            get
            {
                string lRetVal = string.Empty;
                if (_maplayerlegenttype == MapLayerLegendType.업무)
                {
                    lRetVal = "V1_SuyonggaBusiness";
                }
                else if (_maplayerlegenttype == MapLayerLegendType.사업_단위사업_구분)
                {
                    lRetVal = "V1_ProjectSuyongga";
                }
                else if (_maplayerlegenttype == MapLayerLegendType.업체_집중국설치취수_상세)
                {
                    lRetVal = "V1_VendorSuyongga";
                }
                else if (_maplayerlegenttype == MapLayerLegendType.ISP)
                {
                    lRetVal = "V1_ISPSuyongga";
                }
                else if (_maplayerlegenttype == MapLayerLegendType.전송방식)
                {
                    lRetVal = "V1_ProtocolSuyongga";
                }
                else if (_maplayerlegenttype == MapLayerLegendType.지자체)
                {
                    lRetVal = "V1_ProjectSuyongga";
                }
                 else if (_maplayerlegenttype == MapLayerLegendType.수도계량기상태)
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
                // The count is derived from this list, so the notice for the count must follow the
                // list assignment or bindings would show the old number.
                SetProperty(ref _SelectedCustomList, value);
                OnPropertiesChanged(nameof(SelectedSuyonggaCount));
            }
        }
        /// <summary>
        /// Count of the selected customer points. It has no backing field of its own, so the list
        /// setter raises the change notice for it, and it throws if the list is ever set to null.
        /// </summary>
        public int SelectedSuyonggaCount
        {
            get { return _SelectedCustomList.Count; }
        }

        public Dictionary<string, MapPath> ShapeDict
        {
            get { return _shapeDict; }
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

        public Visibility IsItemLegendVisible
        {
            get { return _isItemLegendVisible; }
            set { SetProperty(ref _isItemLegendVisible, value); }
        }

        /// <summary>
        /// Created on first read and never replaced, since there is no setter; bindings and callers
        /// always see the same collection instance.
        /// </summary>
        public ObservableCollection<SelectableItemViewModel<object>> LegendItems
        {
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
                // Each command is built once on first access and cached, so every binding shares
                // one instance and its can-execute state.
                return _closeCommand ??= new RelayCommand<object>(OnClose);
            }
        }

        public ICommand MapMouseLeftButtonDownCommand
        {
            get
            {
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
        private bool CanChangeMapProvider(object obj)
        {
            return true;
        }

        /// <summary>
        /// Busy is switched on before the work and off both at the end and in the catch, so a
        /// failed switch never leaves the view busy. Being async void, any exception not caught
        /// here would not reach a caller.
        /// </summary>
        private async void OnChangeMapProvider(object obj)
        {
            try
            {
                if (!CanChangeMapProvider(obj))
                    return;
                IsBusy = true;

                // Reads the selected provider without a null check; a null selection throws into
                // the catch below, which logs it and clears busy.
                LogUtil.AddLog($"맵 프로바이더 변경 : obj={_selectedMapProvider.MapType}");

                // The 3D provider shows the web view with fixed HTML instead of the map control;
                // every other provider shows the map control and navigates to the provider's
                // location.
                if (_selectedMapProvider.MapType == MapControlMapType.ThreeDimensional)
                {
                    IsMapVisible = false;
                    IsMapWebViewVisible = true;
                    WebView2HtmlCode = _web3DMapView1HtmlCode;
                }
                else
                {
                    IsMapVisible = true;
                    IsMapWebViewVisible = false;
                    await Navigate(_selectedMapProvider.Location);
                }

                // When the layer collection holds exactly four entries, the first two are dropped,
                // leaving the last two; any other count leaves it untouched. The same step ends
                // every map and theme command, so all of them must keep removing index 1 before
                // index 0, since removing 0 first would shift the second entry down and drop the
                // wrong one.
                if (_layers.Count == 4)
                {
                    _layers.RemoveAt(1);
                    _layers.RemoveAt(0);
                }

                IsBusy = false;
            }
            catch (Exception xx)
            {
                IsBusy = false;
                LogStr = $"{xx.GetType()}\r\n{xx.Message}\r\n{xx.StackTrace}";
                LogUtil.AddLog(LogStr, LogType.Error);
            }
        }

        private bool CanChangeMapType(object obj)
        {
            return true;
        }

        private async void OnChangeMapType(object obj)
        {
            try
            {
                if (!CanChangeMapType(obj))
                    return;
                IsBusy = true;

                LogUtil.AddLog($"맵 타입 변경 : obj={_selectedMapType}");

                // Changing only the map type still navigates with the current provider's location
                // so the new tiles load at the same place.
                await Navigate(_selectedMapProvider.Location);

                if (_layers.Count == 4)
                {
                    _layers.RemoveAt(1);
                    _layers.RemoveAt(0);
                }

                IsBusy = false;
            }
            catch (Exception xx)
            {
                IsBusy = false;
                LogStr = $"{xx.GetType()}\r\n{xx.Message}\r\n{xx.StackTrace}";
                LogUtil.AddLog(LogStr, LogType.Error);
            }
        }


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
            return true;
        }

        private async void OnThemeMapToggle(object obj)
        {
            try
            {
                if (!CanThemeMapToggle(obj))
                    return;
                IsBusy = true;

                LogUtil.AddLog($"주제도 토글 : obj={IsThemeMapOn}");

                //맵 주제도 레전드 다운로드
                var tokenModel = await GridCommManager.OpenLegendMap();
                if (tokenModel.IsSucceed) //url 가져오기
                {
                    ThemeMapLegendImage = await CommonUtil.GetImageFromUrlAsync(tokenModel.Data as string);
                }

                if (IsThemeMapOn)
                {
                    //주제도 사용시변경
                    IsMapVisible = true;
                    IsThemeMapMapVisible = true;
                    IsMapWebViewVisible = false;
                    // With auto-select on, the list of active theme maps is hidden because a
                    // single theme map is used; with it off, the user picks from the list.
                    IsActiveThemeMapVisible = !UseAutoSelect;


                    // A missing provider or the 3D provider cannot host the theme overlay, so the
                    // default national map is looked up; First throws when no provider of that
                    // type exists.
                    if (SelectedMapProvider == null || SelectedMapProvider.MapType == MapControlMapType.ThreeDimensional)
                    {
                        var selMap = MapProviders.First(m => m.MapType == MapControlMapType.DefaultNationalMap);
                    }

                    //주제도 조회
                    await GetActiveThemeMapList();
                    //레전드 표시
                    IsLegendVisible = true;
                }
                else
                {
                    //주제도 미사용시 변경
                    IsMapVisible = true;
                    IsThemeMapMapVisible = false;
                    IsMapWebViewVisible = false;
                    IsActiveThemeMapVisible = false;
                    IsLegendVisible = false;

                    // Turning the theme map off also drops the live data together with the legend
                    // and overlay visibility.
                    LiveData = null;
                }

                if (_layers.Count == 4)
                {
                    _layers.RemoveAt(1);
                    _layers.RemoveAt(0);
                }

                IsBusy = false;
            }
            catch (Exception xx)
            {
                IsBusy = false;
                LogStr = $"{xx.GetType()}\r\n{xx.Message}\r\n{xx.StackTrace}";
                LogUtil.AddLog(LogStr, LogType.Error);
            }
        }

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

        private async void OnThemeMapItemToggle(object obj)
        {
            try
            {
                if (!CanThemeMapItemToggle(obj))
                    return;
                IsBusy = true;

                if (_layers.Count == 4)
                {
                    _layers.RemoveAt(1);
                    _layers.RemoveAt(0);
                }

                IsBusy = false;
            }
            catch (Exception xx)
            {
                IsBusy = false;
                LogStr = $"{xx.GetType()}\r\n{xx.Message}\r\n{xx.StackTrace}";
                LogUtil.AddLog(LogStr, LogType.Error);
            }
        }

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

        private async void OnAutoThemeMapToggle(object obj)
        {
            try
            {
                if (!CanAutoThemeMapToggle(obj))
                    return;
                IsBusy = true;

                LogUtil.AddLog($"주제도 자동선택 토글 : obj={UseAutoSelect}");
                // Auto-select reloads the active theme map list before hiding it, so the single
                // chosen map stays current.
                if (UseAutoSelect) //한개의 주제도만 사용
                {
                    await GetActiveThemeMapList();
                    IsActiveThemeMapVisible = false;
                }
                else  //리스트에서 선택하여 사용
                {
                    IsActiveThemeMapVisible = true;
                }


                if (_layers.Count == 4)
                {
                    _layers.RemoveAt(1);
                    _layers.RemoveAt(0);
                }

                IsBusy = false;
            }
            catch (Exception xx)
            {
                IsBusy = false;
                LogStr = $"{xx.GetType()}\r\n{xx.Message}\r\n{xx.StackTrace}";
                LogUtil.AddLog(LogStr, LogType.Error);
            }
        }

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
            return true;
        }

        private async void OnSearchAddress(object obj)
        {
            try
            {
                if (!CanSearchAddress(obj))
                    return;
                IsBusy = true;

                LogUtil.AddLog($"주소 검색 : obj={AddressSearchString}");

                // Only input that the number check rejects goes on to the postal-code document and
                // keyword split.
                if (!CommonUtil.IsNumberAccess(AddressSearchString, true))
                {
                    string postCode = GridCommManager.ReadDocument(DocumentPath.POST_CODE);
                    var searchKeywordStrings = AddressSearchString.Split(' ');
                }

                IsBusy = false;
            }
            catch (Exception xx)
            {
                IsBusy = false;
                LogStr = $"{xx.GetType()}\r\n{xx.Message}\r\n{xx.StackTrace}";
                LogUtil.AddLog(LogStr, LogType.Error);
            }
        }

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
            return true;
        }

        private async void OnMapClear(object obj)
        {
            try
            {
                if (!CanMapClear(obj))
                    return;
                IsBusy = true;

                LogUtil.AddLog($"도형 Clear : obj={_selectedMapType}");
                // Called directly so a drawn cross-section line is removed when its toggle is off;
                // when the toggle is on, only the cursor is set.
                OnTopographysectionToggle(null);
                // The dot selection must be empty before the customer dots and the layer are
                // rebuilt, so both redraw with nothing selected.
                _selectedDotShapeList.Clear();
                // Passing an empty block list with the initial state resets tile polygon
                // selection.
                SelectMapTilePolygons(initialLicenseState: true,
                    sstBlockList: [])
                    ;

                // Customer dots are refreshed before the layer is updated from the cleared shape
                // list.
                await UpdateSuyonggaDots();
                await UpdateV1Layer(_selectedDotShapeList);

                if (_layers.Count == 4)
                {
                    _layers.RemoveAt(1);
                    _layers.RemoveAt(0);
                }

                IsBusy = false;
            }
            catch (Exception xx)
            {
                IsBusy = false;
                LogStr = $"{xx.GetType()}\r\n{xx.Message}\r\n{xx.StackTrace}";
                LogUtil.AddLog(LogStr, LogType.Error);
            }
        }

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
            return true;
        }

        private void OnTopographysectionToggle(object obj)
        {
            try
            {
                if (!CanTopographysectionToggle(obj))
                    return;

                LogUtil.AddLog($"지형단면도 : obj={_isTopographysectionOn}");

                // Off means arrow cursor and removal of any existing cross-section line; the field
                // is nulled so a later clear does not try to remove it again. On only switches to
                // the pen cursor for drawing.
                if (!_isTopographysectionOn)
                {
                    MapCursor = Cursors.Arrow;
                    if (_topographysectionPolyLine != null)
                    {
                        TopographysectionLayerData.Items.Remove(_topographysectionPolyLine);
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
                // This handler never sets busy, yet the catch still clears it, matching the other
                // handlers.
                IsBusy = false;
                LogStr = $"{xx.GetType()}\r\n{xx.Message}\r\n{xx.StackTrace}";
                LogUtil.AddLog(LogStr, LogType.Error);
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
            return true;
        }

        private void OnLegendItemChecked(object obj)
        {
            try
            {
                if (!CanLegendItemChecked(obj))
                    return;

                LogUtil.AddLog($"레전드 아이템 체크 : obj={obj}");
                // Only a legend item payload triggers the layer refresh; any other argument is
                // logged and ignored.
                if (obj is SelectableItemViewModel<object> item)
                {
                    SpreadLayerUpdate();
                }
            }
            catch (Exception xx)
            {
                IsBusy = false;
                LogStr = $"{xx.GetType()}\r\n{xx.Message}\r\n{xx.StackTrace}";
                LogUtil.AddLog(LogStr, LogType.Error);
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
                return _changeDisplayItemsCommand
                    ??= new RelayCommand<IEnumerable<SelectableItemViewModel<object>>>(OnChangeDisplayItems, CanChangeDisplayItems);
            }
        }

        public ICommand MapMoveCommand
        {
            get
            {
                return _mapMoveCommand
                    ??= new RelayCommand<(double lon, double lat)>(OnMapMove, CanMapMove);
            }
        }

        public ICommand MapMoveScreenCommand
        {
            get
            {
                return _mapMoveScreenCommand
                    ??= new RelayCommand<(double x, double y)>(OnMapMoveScreen, CanMapMoveScreen);
            }
        }

        public ICommand SuyonggaDisplayItemsChangeCommand
        {
            get
            {
                return _suyonggaDisplayItemsChangeCommand
                    ??= new RelayCommand<IEnumerable<SuyonggaMapDot>>(OnSuyonggaDisplayItemsChange, CanSuyonggaDisplayItemsChange);
            }
        }

        #endregion
    }
}
