/*
 * Builds the state behind a GIS distribution-analysis dialog: facility layers, theme (WMS) layers,
 * customer data layers with legends, device markers, and the search, address and supply-area
 * panels. The constructor fills the layer and device lists from the shared main view model, then
 * creates the map view model and wires its events to popup windows and menu requests. Panel
 * toggles, layer checks and legend checks change properties here and then call into MapVM to
 * redraw. Data-layer legends are turned into a GeoServer cql_filter string that is handed back to
 * the map. Disposal releases MapVM.
 */
using LanvoRix;
using FensaTia;
using DorleZo;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using AlraVio;
using DevExpress.Xpf.Map;
using CommunityToolkit.Mvvm.Input;
using System.Windows.Controls;
using Color = System.Windows.Media.Color;

namespace NorveVio
{
  #region GIS 분포분석
  /// <summary>
  /// Dialog view model that owns one QuarelixGisMapViewModel and translates user actions on side
  /// panels into calls on it; most handlers catch and log every exception instead of letting it
  /// reach the UI.
  /// </summary>
  public class GisDistributionAnalysisViewModel : DialogViewModel
  {
    /// <summary>
    /// Setup order matters: the list builders run first and read only MainVM and the resource
    /// dictionary, and MapVM is created afterwards. The list builders take MapVM as null while they
    /// run, so nothing there may redraw the map.
    /// </summary>
    public GisDistributionAnalysisViewModel (ViewModelBase parentViewModel = null) : base (parentViewModel)
    {
      WhoAmI = $"GIS분포분석 VM";

      // All GIS metadata, device lists, site and customer settings below come from this shared
      // instance, so it must already be loaded when the dialog is built.
      MainVM = ViewModelMain.Instance;

      // Fills ThemeLayerInfoList, LayerList, DataLayerList and DeviceTypeList in that order; each
      // builder logs and swallows its own errors, so a failure leaves a partly filled list rather
      // than aborting the constructor.
      ThemeMapInit();

      LayerInit();

      DataLayerInit();

      DeviceListInit();

      // Select is deferred: this projection runs only when the map view model enumerates the
      // sequence, and again on every enumeration. IfType is cast straight to GisAttIfType, so the
      // stored numbers must match that enum.
      var _GisLayerAttMapInfoList = MainVM.GisLayerAttitudeModelInfoList
        .Select(c => new GisLayerAttMapInfo
        {
          IfType = (GisAttIfType)c.IfType,
          Domain = c.Domain,
          DomainDesc = c.DomainDesc,
          Item = c.Item,
          ItemDesc = c.ItemDesc,
          RefIf = c.RefIf
        });

      // Also deferred, so DeviceInfoConvert runs once per device each time MapVM.DeviceListInit or
      // later code enumerates this sequence.
      var _DeviceInfoList = MainVM.DeviceModelInfoList
        .Select(c => DeviceInfoConvert(c));

      // The map view model receives this dialog as its parent, the attribute mapping and the
      // customer site; the GeoServer address and port are assigned right after, before any layer
      // is drawn.
      MapVM = new QuarelixGisMapViewModel(this, _GisLayerAttMapInfoList, MainVM.CustomerSite);
      // 접속 이력에서 선택한 시스템 타입으로 지도 서버 정보 가져오기 (갱신)
      MapVM.GeoServerAddress = MainVM.CustomerInfoVM.GeoServerUrl;
      MapVM.GeoServerPort = MainVM.CustomerInfoVM.GeoServerPort;

      // Passes the converted devices to the map so it can place device markers; DeviceTypeList,
      // built earlier, drives their visibility through DeviceVisibleStatusChangeCommand.
      MapVM.DeviceListInit(_DeviceInfoList);

      // Each time the map reports a new section line, a separate topmost window is opened; several
      // can be open at once, each tied to its own sequence number.
      MapVM.TopographicalSectionChanged += (s, e) =>
      {
        // 단면도창
        var twindow = new TopographicalSectionWindow();
        // The section view model gets the raw points from the event and this dialog as its parent.
        twindow.DataContext = new TopographicalSectionViewModel(e.Points, this);
        twindow.Topmost = true;
        // The sequence number is kept in Tag so the Closed handler can tell the map which section
        // drawing to remove.
        twindow.Tag = e.Seq;
        // MapVM may already be null if the dialog was disposed before the window was closed, hence
        // the null-conditional call.
        twindow.Closed += (a, b) =>
        {
          MapVM?.TopographicalSectionViewClose((int)twindow.Tag);
        };
        twindow.Show();
      };
      // 지도 메뉴아이템에서 선택했을 때
      MapVM.MapMenuLinkPopupLoaded += async (s, e) =>
      {
        // Only four menu types are handled; any other menu from the map popup is ignored. The
        // three usage-query menus pass the whole event args as the last argument, while device
        // history passes only e.Device.
        if (e.Menu == MenuType.구역사용량조회_일)
        {
          await Overlay.RequestMenu(e.Menu, null, false, null, default, e);
        }
        else if (e.Menu == MenuType.구역사용량조회_시)
        {
          await Overlay.RequestMenu(e.Menu, null, false, null, default, e);
        }
        else if (e.Menu == MenuType.구역사용량조회_과금)
        {
          await Overlay.RequestMenu(e.Menu, null, false, null, default, e);
        }
        else if (e.Menu == MenuType.장비별이력조회)
        {
          // Device history needs the device itself rather than the event, so e.Device is forwarded
          // as the request payload.
          await Overlay.RequestMenu(e.Menu, null, false, null, default, e.Device);
        }
      };

      // 수용가 검색뷰
      this.SuyonggaSearchVM = new SuyonggaSearchViewModel(MainVM.CustomerInfoVM, this, false)
      {
        AsCompanyRole = MainVM.AppConfig.UserInfo.AsCompanyRole,
        HasUpperRoundCorner = null,
        LayoutType = ControlLayoutType.HORIZONTALL_NARROW,
        Title = "검색대상",
        IsBorderVisible = false,
        IsResultViewVisible = false,
      };

      // RunCompleted marks that a search has finished; DataItemSelected reads this flag before
      // moving the map.
      this.SuyonggaSearchVM.RunCompleted += (sender, e) =>
      {
        LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

        var _result = e.RunResult;

        // On failure the previous selection is cleared and the reason is logged, with null
        // replaced by an empty string so the log call gets a value.
        if (!_result.IsSuccess)
        {
          SelectedSuyonggaInfoBySearch = null;
          LogUtil.AddLog(_result.Reason ?? "", LogType.ERROR);
        }

        // Set even when the run failed, so the next selection will still try to place a marker.
        IsRunCompleted = true;
      };

      // 수용가 검색 항목 클릭
      this.SuyonggaSearchVM.DataItemSelected += (sender, e) =>
      {
        // 검색결과를 클릭했을 때, 선택된 수용가 항목
        SelectedSuyonggaInfoBySearch = SuyonggaSearchVM.SelectedSuyongga;
        // A result click only moves the map when a search run has completed since the last click;
        // the flag is reset below either way, so a second click on the same results only updates
        // SelectedSuyonggaInfoBySearch.
        if (IsRunCompleted)
        {
          // A zero in either coordinate is treated as missing, as is a missing meter unit; in that
          // case the user gets a toast and the map is left alone.
          if (SelectedSuyonggaInfoBySearch.MeterUnitInfo == null || 
            SelectedSuyonggaInfoBySearch.MeterUnitInfo.GisX == 0 || SelectedSuyonggaInfoBySearch.MeterUnitInfo.GisY == 0
          )
          {
            Overlay.ToastAsync("좌표정보가 없습니다.", NotiLevel.IMPORTANT);
          }
          else
          {
            // GisX is used as longitude and GisY as latitude. Example: GisX 127.0, GisY 37.5
            // becomes a marker at longitude 127.0, latitude 37.5.
            var _marker = new GeoPoint { Longitude = SelectedSuyonggaInfoBySearch.MeterUnitInfo.GisX, Latitude = SelectedSuyonggaInfoBySearch.MeterUnitInfo.GisY };
            MapVM.SuyonggaSearchResultMarker(_marker);
          }
        }

        // 플래그를 false로 초기화
        IsRunCompleted = false;
      };
    }

    #region Properties
    /// <summary>
    /// Set once in the constructor from ViewModelMain.Instance; init-only, so it cannot be replaced
    /// afterwards.
    /// </summary>
    public ViewModelMain MainVM { get; init; }
    public UserItemInfo UserInfo { get; set; }

    private QuarelixGisMapViewModel _mapVM;
    /// <summary>
    /// Raises change notification so the view can rebind to the map; Dispose sets it to null, which
    /// is why many callers use MapVM?.
    /// </summary>
    public QuarelixGisMapViewModel MapVM
    {
      get => _mapVM;
      set => SetProperty(ref _mapVM, value);
    }

    private bool _is3DMapOpen = false;
    /// <summary>
    /// The map width is changed only when SetProperty reports a change, so setting the same value
    /// twice does not resize the map twice.
    /// </summary>
    public bool Is3DMapOpen
    {
      get => _is3DMapOpen;
      set
      {
        if (SetProperty(ref _is3DMapOpen, value))
        {
          if (MapVM != null)
          {
            MapVM.Map3DWidthChange(_is3DMapOpen);
          }
        }
      }
    }

    private bool _isTopographicalSectionView = false;
    /// <summary>
    /// On a real change it first closes the layer attribute view on both sides, then switches the
    /// map's section drawing mode to match.
    /// </summary>
    public bool IsTopographicalSectionView
    {
      get => _isTopographicalSectionView;
      set
      {
        if (SetProperty(ref _isTopographicalSectionView, value))
        {
          // 레이어 속성 뷰 끔
          LayerAttitudeViewOff();

          if (MapVM != null)
          {
            MapVM.SetTopographicalSectionView(_isTopographicalSectionView);
          }
        }
      }
    }

    private bool _isUseLayerView;
    /// <summary>
    /// Whether the combined layer/theme side panel is open; OnLayerViewClick and
    /// OnThemaLayerViewClick both drive it together with the tab flags below.
    /// </summary>
    public bool IsUseLayerView
    {
      get => _isUseLayerView;
      set => SetProperty(ref _isUseLayerView, value);
    }

    /// <summary>
    /// Starts true so the layer tab is the one shown the first time the panel opens.
    /// </summary>
    private bool _isCheckedLayer = true;
    public bool IsCheckedLayer
    {
      get => _isCheckedLayer;
      set => SetProperty(ref _isCheckedLayer, value);
    }
    private bool _isCheckedThemaMap = false;
    public bool IsCheckedThemaMap
    {
      get => _isCheckedThemaMap;
      set => SetProperty(ref _isCheckedThemaMap, value);
    }

    private bool _isUseAddressView;
    public bool IsUseAddressView
    {
      get => _isUseAddressView;
      set => SetProperty(ref _isUseAddressView, value);
    }

    private bool _isUseAddressResultView;
    public bool IsUseAddressResultView
    {
      get => _isUseAddressResultView;
      set => SetProperty(ref _isUseAddressResultView, value);
    }

    /// <summary>
    /// Unlike Is3DMapOpen, the map call here runs on every assignment, even when the value does not
    /// change.
    /// </summary>
    private bool _isAreaDraw = false;
    public bool IsAreaDraw
    {
      get => _isAreaDraw;
      set
      {
        // The result of SetProperty is ignored, so the map is told the current draw state each
        // time.
        SetProperty(ref _isAreaDraw, value);
        if (MapVM != null)
        {
          MapVM.SetAreaSupplySectionView(_isAreaDraw);
        }
      }
    }

    private bool _isUseAreaSupplyView;
    public bool IsUseAreaSupplyView
    {
      get => _isUseAreaSupplyView;
      set => SetProperty(ref _isUseAreaSupplyView, value);
    }

    private bool _isUseDeviceView;
    public bool IsUseDeviceView
    {
      get => _isUseDeviceView;
      set => SetProperty(ref _isUseDeviceView, value);
    }

    private bool _isUseGisLayerAttributeView;
    public bool IsUseGisLayerAttributeView
    {
      get => _isUseGisLayerAttributeView;
      set => SetProperty(ref _isUseGisLayerAttributeView, value);
    }

    /// <summary>
    /// Filled once by ThemeMapInit with a fixed list of WMS theme layers; a snapshot of it is
    /// passed with each theme toggle.
    /// </summary>
    private ObservableCollection<ThemeLayerInfo> _themeLayerInfoList = new ObservableCollection<ThemeLayerInfo>();
    public ObservableCollection<ThemeLayerInfo> ThemeLayerInfoList
    {
      get => _themeLayerInfoList;
      set => SetProperty(ref _themeLayerInfoList, value);
    }

    /// <summary>
    /// Facility layers built by LayerInit; the whole list is passed to MapVM.UpdateMap on each
    /// redraw, so the map reads every item's IsChecked each time.
    /// </summary>
    private ObservableCollection<LayerInfo> _layerList = new ObservableCollection<LayerInfo>();
    public ObservableCollection<LayerInfo> LayerList
    {
      get => _layerList;
      set => SetProperty(ref _layerList, value);
    }

    /// <summary>
    /// DataLayerInit replaces this collection with a new one, so bindings rely on the setter's
    /// change notification.
    /// </summary>
    private ObservableCollection<LayerInfo> _dataLayerList = new ObservableCollection<LayerInfo>();
    public ObservableCollection<LayerInfo> DataLayerList
    {
      get => _dataLayerList;
      set => SetProperty(ref _dataLayerList, value);
    }

    /// <summary>
    /// Computed on every read; it has no backing field, so Layerinfo_CheckChanged raises the change
    /// notification for it by name.
    /// </summary>
    public int ActiveLayerCount => LayerList.Where(c => c.IsChecked).Count();

    private bool _isUseSuyonggaSearchView;
    public bool IsUseSuyonggaSearchView
    {
      get => _isUseSuyonggaSearchView;
      set => SetProperty(ref _isUseSuyonggaSearchView, value);
    }

    private SuyonggaSearchViewModel _suyonggaSearchVM;
    public SuyonggaSearchViewModel SuyonggaSearchVM
    {
      get => _suyonggaSearchVM;
      set => SetProperty(ref _suyonggaSearchVM, value);
    }

    /// <summary>
    /// Hand-off flag between the search's RunCompleted and DataItemSelected handlers in the
    /// constructor.
    /// </summary>
    private bool _isRunCompleted = false;
    public bool IsRunCompleted
    {
      get => _isRunCompleted;
      set => SetProperty(ref _isRunCompleted, value);
    }

    /// <summary>
    /// Last search result the user clicked; cleared to null when a search run fails.
    /// </summary>
    private SuyonggaTotalInfoDtoViewModel _selectedSuyonggaInfoBySearch;
    public SuyonggaTotalInfoDtoViewModel SelectedSuyonggaInfoBySearch
    {
      get => _selectedSuyonggaInfoBySearch;
      set => SetProperty(ref _selectedSuyonggaInfoBySearch, value);
    }

    /// <summary>
    /// Device marker types shown in the device panel; DeviceListInit creates it, and
    /// OnDeviceVisibleStatusChange checks or unchecks all of its items.
    /// </summary>
    private ObservableCollection<DeviceTypeInfo> _deviceTypeList;
    public ObservableCollection<DeviceTypeInfo> DeviceTypeList
    {
      get => _deviceTypeList;
      set => SetProperty(ref _deviceTypeList, value);
    }

    /// <summary>
    /// Shown while at least one pipe layer is checked; Layerinfo_CheckChanged keeps it in step with
    /// LayerList.
    /// </summary>
    private bool _isUsePipeTypeSelectPanelView;
    public bool IsUsePipeTypeSelectPanelView
    {
      get => _isUsePipeTypeSelectPanelView;
      set => SetProperty(ref _isUsePipeTypeSelectPanelView, value);
    }

    /// <summary>
    /// Starts true so PipeLayerType resolves to BASE until the user picks another pipe styling.
    /// </summary>
    private bool _isPipeBaseChecked = true;
    public bool IsPipeBaseChecked
    {
      get => _isPipeBaseChecked;
      set => SetProperty(ref _isPipeBaseChecked, value);
    }

    private bool _isPipeDipChecked;
    public bool IsPipeDipChecked
    {
      get => _isPipeDipChecked;
      set => SetProperty(ref _isPipeDipChecked, value);
    }

    private bool _isPipeYMDChecked;
    public bool IsPipeYMDChecked
    {
      get => _isPipeYMDChecked;
      set => SetProperty(ref _isPipeYMDChecked, value);
    }

    private bool _isPipeDepChecked;
    public bool IsPipeDepChecked
    {
      get => _isPipeDepChecked;
      set => SetProperty(ref _isPipeDepChecked, value);
    }

    private bool _isPipeTypeChecked;
    public bool IsPipeTypeChecked
    {
      get => _isPipeTypeChecked;
      set => SetProperty(ref _isPipeTypeChecked, value);
    }

    /// <summary>
    /// Resolves the five pipe option flags by fixed priority: BASE, then DIP, YMD, DEP, TYPE.
    /// Example: with IsPipeBaseChecked false and both IsPipeDipChecked and IsPipeYMDChecked true,
    /// the result is DIP.
    /// </summary>
    public GisPipeLayerType PipeLayerType
    {
      get
      {
        if (IsPipeBaseChecked) return GisPipeLayerType.BASE;
        if (IsPipeDipChecked) return GisPipeLayerType.DIP;
        if (IsPipeYMDChecked) return GisPipeLayerType.YMD;
        if (IsPipeDepChecked) return GisPipeLayerType.DEP;
        if (IsPipeTypeChecked) return GisPipeLayerType.TYPE;

        // With no flag set the map still gets a valid type, BASE.
        return GisPipeLayerType.BASE;
      }
    }

    /// <summary>
    /// Legend visibility flags are recalculated together in SetPipeTypeOptionLegend after each pipe
    /// type change.
    /// </summary>
    private bool _isUsePipeLineLegend;
    public bool IsUsePipeLineLegend
    {
      get => _isUsePipeLineLegend;
      set => SetProperty(ref _isUsePipeLineLegend, value);
    }

    private bool _isPipeCommonLegend;
    public bool IsPipeCommonLegend
    {
      get => _isPipeCommonLegend;
      set => SetProperty(ref _isPipeCommonLegend, value);
    }

    private bool _isPipeTypeLegend;
    public bool IsPipeTypeLegend
    {
      get => _isPipeTypeLegend;
      set => SetProperty(ref _isPipeTypeLegend, value);
    }

    /// <summary>
    /// Five bucket labels for the pipe legend; SetPipeTypeOptionLegend fills them per type or
    /// clears them to empty strings.
    /// </summary>
    private string _pipeTypeOptionLabel1;
    public string PipeTypeOptionLabel1
    {
      get => _pipeTypeOptionLabel1;
      set => SetProperty(ref _pipeTypeOptionLabel1, value);
    }

    private string _pipeTypeOptionLabel2;
    public string PipeTypeOptionLabel2
    {
      get => _pipeTypeOptionLabel2;
      set => SetProperty(ref _pipeTypeOptionLabel2, value);
    }

    private string _pipeTypeOptionLabel3;
    public string PipeTypeOptionLabel3
    {
      get => _pipeTypeOptionLabel3;
      set => SetProperty(ref _pipeTypeOptionLabel3, value);
    }

    private string _pipeTypeOptionLabel4;
    public string PipeTypeOptionLabel4
    {
      get => _pipeTypeOptionLabel4;
      set => SetProperty(ref _pipeTypeOptionLabel4, value);
    }

    private string _pipeTypeOptionLabel5;
    public string PipeTypeOptionLabel5
    {
      get => _pipeTypeOptionLabel5;
      set => SetProperty(ref _pipeTypeOptionLabel5, value);
    }

    /// <summary>
    /// True only for sites whose group name matches the check in DataLayerInit; controls whether
    /// the data layer panel has content.
    /// </summary>
    private bool _isUseDataLayer;
    public bool IsUseDataLayer
    {
      get => _isUseDataLayer;
      set => SetProperty(ref _isUseDataLayer, value);
    }

    private bool _isUseDataLayerLegend;
    public bool IsUseDataLayerLegend
    {
      get => _isUseDataLayerLegend;
      set => SetProperty(ref _isUseDataLayerLegend, value);
    }

    /// <summary>
    /// Replaced with a new collection for each data layer change, so old legend items and their
    /// handlers are dropped together.
    /// </summary>
    private ObservableCollection<DataLayerLegendItem> _legendList;
    public ObservableCollection<DataLayerLegendItem> LegendList
    {
      get => _legendList;
      set => SetProperty(ref _legendList, value);
    }
    #endregion

    #region Commands
    /// <summary>
    /// Each command is created on first read and cached in its field, so bindings always get the
    /// same instance; all of these CanExecute methods return true.
    /// </summary>
    private RelayCommand<object> _layerViewClickCommand;
    public ICommand LayerViewClickCommand
    {
      get
      {
        // The handler re-checks CanLayerViewClick itself; both always allow the action.
        return _layerViewClickCommand ??= new RelayCommand<object>(OnLayerViewClick, CanLayerViewClick);
      }
    }

    private RelayCommand<object> _themaLayerViewClickCommand;
    public ICommand ThemaLayerViewClickCommand
    {
      get => _themaLayerViewClickCommand ??= new RelayCommand<object>(OnThemaLayerViewClick, CanThemaLayerViewClick);
    }

    private RelayCommand<object> _deviceViewClickCommand;
    public ICommand DeviceViewClickCommand
    {
      get => _deviceViewClickCommand ??= new RelayCommand<object>(OnDeviceViewClick, CanDeviceViewClick);
    }

    private RelayCommand<object> _areaSupplyViewClickCommand;
    public ICommand AreaSupplyViewClickCommand
    {
      get => _areaSupplyViewClickCommand ??= new RelayCommand<object>(OnAreaSupplyViewClick, CanAreaSupplyViewClick);
    }

    private RelayCommand<object> _areaSupplyDrawRefreshCommand;
    public ICommand AreaSupplyDrawRefreshCommand
    {
      get => _areaSupplyDrawRefreshCommand ??= new RelayCommand<object>(OnAreaSupplyDrawRefresh, CanAreaSupplyDrawRefresh);
    }

    private RelayCommand<object> _remoteSupplyPopupCloseClickCommand;
    public ICommand RemoteSupplyPopupCloseClickCommand
    {
      get => _remoteSupplyPopupCloseClickCommand ??= new RelayCommand<object>(OnRemoteSupplyPopupCloseClick, CanRemoteSupplyPopupCloseClick);
    }

    private RelayCommand<object> _remoteSupplyByDayClickCommand;
    public ICommand RemoteSupplyByDayClickCommand
    {
      get => _remoteSupplyByDayClickCommand ??= new RelayCommand<object>(OnRemoteSupplyByDayClick, CanRemoteSupplyByDayClick);
    }

    private RelayCommand<object> _remoteSupplyByHourClickCommand;
    public ICommand RemoteSupplyByHourClickCommand
    {
      get => _remoteSupplyByHourClickCommand ??= new RelayCommand<object>(OnRemoteSupplyByHourClick, CanRemoteSupplyByHourClick);
    }

    private RelayCommand<object> _remoteSupplyByTaxClickCommand;
    public ICommand RemoteSupplyByTaxClickCommand
    {
      get => _remoteSupplyByTaxClickCommand ??= new RelayCommand<object>(OnRemoteSupplyByTaxClick, CanRemoteSupplyByTaxClick);
    }

    private RelayCommand<object> _addressSearchClickCommand;
    public ICommand AddressSearchClickCommand
    {
      get => _addressSearchClickCommand ??= new RelayCommand<object>(OnAddressSearchClick, CanAddressSearchClick);
    }

    private RelayCommand<object> _addressSearchCommand;
    public ICommand AddressSearchCommand
    {
      get => _addressSearchCommand ??= new RelayCommand<object>(OnAddressSearch, CanAddressSearch);
    }

    private RelayCommand<object> _suyonggaSearchClickCommand;
    public ICommand SuyonggaSearchClickCommand
    {
      get => _suyonggaSearchClickCommand ??= new RelayCommand<object>(OnSuyonggaSearchClick, CanSuyonggaSearchClick);
    }

    private RelayCommand<object> _mapTypeChangeClickCommand;
    public ICommand MapTypeChangeClickCommand
    {
      get => _mapTypeChangeClickCommand ??= new RelayCommand<object>(OnMapTypeChangeClick, CanMapTypeChangeClick);
    }

    private RelayCommand<object> _themeMapItemToggleCommand;
    public ICommand ThemeMapItemToggleCommand
    {
      get => _themeMapItemToggleCommand ??= new RelayCommand<object>(OnThemeMapItemToggle, CanThemeMapItemToggle);
    }

    private RelayCommand<object> _changeMapTypeCommand;
    public ICommand ChangeMapTypeCommand
    {
      get => _changeMapTypeCommand ??= new RelayCommand<object>(OnChangeMapType, CanChangeMapType);
    }

    private RelayCommand<object> _gisLayerAttitudeViewClickCommand;
    public ICommand GisLayerAttitudeViewClickCommand
    {
      get => _gisLayerAttitudeViewClickCommand ??= new RelayCommand<object>(OnGisLayerAttitudeViewClick, CanGisLayerAttitudeViewClick);
    }

    private RelayCommand<object> _deviceVisibleStatusChangeCommand;
    public ICommand DeviceVisibleStatusChangeCommand
    {
      get => _deviceVisibleStatusChangeCommand ??= new RelayCommand<object>(OnDeviceVisibleStatusChange, CanDeviceVisibleStatusChange);
    }

    /// <summary>
    /// Created without a CanExecute delegate, so this command can always run.
    /// </summary>
    private RelayCommand<object> _pipeTypeChangeCommand;
    public ICommand PipeTypeChangeCommand
    {
      get => _pipeTypeChangeCommand ??= new RelayCommand<object>(OnPipeTypeChange);
    }
    #endregion

    #region 레이어 표시
    private bool CanLayerViewClick(object obj)
    {
      return true;
    }

    /// <summary>
    /// Three outcomes: panel closed opens it on the layer tab; panel open on the layer tab closes
    /// it; panel open on another tab only switches to the layer tab.
    /// </summary>
    private void OnLayerViewClick(object obj)
    {
      try
      {
        if (!CanLayerViewClick(obj))
        {
          return;
        }
        LogUtil.AddLog($"LayerView obj={obj}");

        // Example: panel open with the theme tab selected means IsCheckedLayer is false, so only
        // IsCheckedLayer is set and the panel stays open.
        if (IsUseLayerView)
        {
          if (IsCheckedLayer)
          {
            IsUseLayerView = !IsUseLayerView;
          }
          else IsCheckedLayer = true;
        }
        else
        {
          IsUseLayerView = !IsUseLayerView;
          IsCheckedLayer = true;
        }
      }
      catch (Exception ex)
      {
        // Shared error pattern: busy state is cleared, the full exception text is kept in LogStr
        // and logged as an error, and the command returns normally.
        IsBusy = false;
        LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
        LogUtil.AddLog(LogStr, LogType.ERROR);
      }
    }
    private bool CanThemaLayerViewClick(object obj)
    {
      return true;
    }

    /// <summary>
    /// Same three-way toggle as OnLayerViewClick but for the theme tab; in every non-exception path
    /// it also closes the layer attribute view.
    /// </summary>
    private void OnThemaLayerViewClick(object obj)
    {
      try
      {
        if (!CanThemaLayerViewClick(obj))
        {
          return;
        }
        LogUtil.AddLog($"ThemaLayer obj={obj}");

        if (IsUseLayerView)
        {
          if (IsCheckedThemaMap)
          {
            IsUseLayerView = !IsUseLayerView;
          }
          else IsCheckedThemaMap = true;
        }
        else
        {
          IsUseLayerView = !IsUseLayerView;
          IsCheckedThemaMap = true;
        }
        // 레이어 속성 뷰 끔
        LayerAttitudeViewOff();
      }
      catch (Exception ex)
      {
        IsBusy = false;
        LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
        LogUtil.AddLog(LogStr, LogType.ERROR);
      }
    }
    #endregion

    #region 장치 표시
    private bool CanDeviceViewClick(object obj)
    {
      return true;
    }

    /// <summary>
    /// Toggles the device panel and closes the layer attribute view; the guard here calls
    /// CanThemaLayerViewClick, which also always returns true.
    /// </summary>
    private void OnDeviceViewClick(object obj)
    {
      try
      {
        if (!CanThemaLayerViewClick(obj))
        {
          return;
        }
        LogUtil.AddLog($"DeviceView obj={obj}");

        // Plain toggle: each click flips the panel between shown and hidden.
        IsUseDeviceView = !IsUseDeviceView;


        // 레이어 속성 뷰 끔
        LayerAttitudeViewOff();
      }
      catch (Exception ex)
      {
        IsBusy = false;
        LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
        LogUtil.AddLog(LogStr, LogType.ERROR);
      }
    }
    #endregion

    #region 공급구역 관리
    private bool CanAreaSupplyViewClick(object obj)
    {
      return true;
    }

    /// <summary>
    /// Toggles the supply-area panel, switches the supply pipe layer on and redraws the map so
    /// pipes are visible under the area view.
    /// </summary>
    private void OnAreaSupplyViewClick(object obj)
    {
      try
      {
        if (!CanAreaSupplyViewClick(obj))
        {
          return;
        }
        LogUtil.AddLog($"AreaSupplyView obj={obj}");

        IsUseAreaSupplyView = !IsUseAreaSupplyView;

        // 레이어 속성 뷰 끔
        LayerAttitudeViewOff();

        // 배관 레이어 보기
        var _layerInfo = LayerList.Where(c => c.BaseLayerKey == GisBaseLayerKey.MAP__PIPE_SUPPLY_LINE.ToString()).FirstOrDefault();
        // If the site has no supply pipe layer in LayerList, nothing is checked but the map is
        // still redrawn.
        if (_layerInfo != null)
        {
          _layerInfo.IsChecked = true;
        }

        // The redraw always uses BASE pipe styling here, not the current PipeLayerType.
        MapVM.UpdateMap(LayerList, GisPipeLayerType.BASE);
      }
      catch (Exception ex)
      {
        IsBusy = false;
        LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
        LogUtil.AddLog(LogStr, LogType.ERROR);
      }
    }

    private bool CanAreaSupplyDrawRefresh(object obj)
    {
      return true;
    }

    /// <summary>
    /// Calls the map with false, switching its supply-area section view off.
    /// </summary>
    private void OnAreaSupplyDrawRefresh(object obj)
    {
      try
      {
        if (!CanAreaSupplyDrawRefresh(obj))
        {
          return;
        }
        LogUtil.AddLog($"AreaSupplyDrawRefresh obj={obj}");

        MapVM.SetAreaSupplySectionView(false);
      }
      catch (Exception ex)
      {
        IsBusy = false;
        LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
        LogUtil.AddLog(LogStr, LogType.ERROR);
      }
    }

    private bool CanRemoteSupplyPopupCloseClick(object obj)
    {
      return true;
    }

    /// <summary>
    /// Closing the supply popup undoes OnAreaSupplyViewClick: the supply pipe layer is unchecked,
    /// the panel is hidden and the map's section view is turned off.
    /// </summary>
    private void OnRemoteSupplyPopupCloseClick(object obj)
    {
      try
      {
        if (!CanRemoteSupplyPopupCloseClick(obj))
        {
          return;
        }
        LogUtil.AddLog($"RemoteSupplyPopupCloseClick obj={obj}");

        // 배관 레이어 끔
        var _layerInfo = LayerList.Where(c => c.BaseLayerKey == GisBaseLayerKey.MAP__PIPE_SUPPLY_LINE.ToString()).FirstOrDefault();
        if (_layerInfo != null)
        {
          // Only the IsChecked flag is changed here; this method itself does not call UpdateMap.
          _layerInfo.IsChecked = false;
        }

        IsUseAreaSupplyView = false;
        // Passing false switches the map's supply-area section view off.
        MapVM.SetAreaSupplySectionView(false);
      }
      catch (Exception ex)
      {
        IsBusy = false;
        LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
        LogUtil.AddLog(LogStr, LogType.ERROR);
      }
    }

    private bool CanRemoteSupplyByDayClick(object obj)
    {
      return true;
    }

    /// <summary>
    /// Daily, hourly and tax variants below share the same shape: guard, log, then one call on
    /// MapVM when it is not null.
    /// </summary>
    private void OnRemoteSupplyByDayClick(object obj)
    {
      try
      {
        if (!CanRemoteSupplyByDayClick(obj))
        {
          return;
        }
        LogUtil.AddLog($"RemoteSupplyByDay obj={obj}");

        if (MapVM != null)
        { 
          MapVM.RemoteSupplyByDay();
        }
      }
      catch (Exception ex)
      {
        IsBusy = false;
        LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
        LogUtil.AddLog(LogStr, LogType.ERROR);
      }
    }

    private bool CanRemoteSupplyByHourClick(object obj)
    {
      return true;
    }

    private void OnRemoteSupplyByHourClick(object obj)
    {
      try
      {
        if (!CanRemoteSupplyByHourClick(obj))
        {
          return;
        }
        LogUtil.AddLog($"RemoteSupplyByHour obj={obj}");

        if (MapVM != null)
        {
          MapVM.RemoteSupplyByHour();
        }
      }
      catch (Exception ex)
      {
        IsBusy = false;
        LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
        LogUtil.AddLog(LogStr, LogType.ERROR);
      }
    }

    private bool CanRemoteSupplyByTaxClick(object obj)
    {
      return true;
    }

    /// <summary>
    /// Tax variant of the remote supply query; it logs with the same text as the hourly one.
    /// </summary>
    private void OnRemoteSupplyByTaxClick(object obj)
    {
      try
      {
        if (!CanRemoteSupplyByTaxClick(obj))
        {
          return;
        }
        LogUtil.AddLog($"RemoteSupplyByHour obj={obj}");

        if (MapVM != null)
        {
          MapVM.RemoteSupplyByTax();
        }
      }
      catch (Exception ex)
      {
        IsBusy = false;
        LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
        LogUtil.AddLog(LogStr, LogType.ERROR);
      }
    }
    #endregion

    #region 주소 검색
    private bool CanAddressSearchClick(object obj)
    {
      return true;
    }

    /// <summary>
    /// Opening shows only the search input; closing hides both the input and the result list so a
    /// stale result view is not left open.
    /// </summary>
    private void OnAddressSearchClick(object obj)
    {
      try
      {
        if (!CanAddressSearchClick(obj))
        {
          return;
        }
        LogUtil.AddLog($"AddressSearchView obj={obj}");

        if (!IsUseAddressView)
        {
          IsUseAddressView = true;
        }
        else
        {
          IsUseAddressView = false;
          IsUseAddressResultView = false;
        }
        // The map's address window call is made on both open and close.
        if (MapVM != null)
        {
          MapVM.AddressSearchWindowOpen();
        }
        // 레이어 속성 뷰 끔
        LayerAttitudeViewOff();
      }
      catch (Exception ex)
      {
        IsBusy = false;
        LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
        LogUtil.AddLog(LogStr, LogType.ERROR);
      }
    }

    private bool CanAddressSearch(object obj)
    {
      return true;
    }

    /// <summary>
    /// Runs when a search is submitted: the result list is shown and the attribute view closed; the
    /// lookup itself is not performed in this method.
    /// </summary>
    private void OnAddressSearch(object obj)
    {
      try
      {
        if (!CanAddressSearch(obj))
        {
          return;
        }
        LogUtil.AddLog($"OnAddressSearch obj={obj}");

        IsUseAddressResultView = true;

        // 레이어 속성 뷰 끔
        LayerAttitudeViewOff();
      }
      catch (Exception ex)
      {
        IsBusy = false;
        LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
        LogUtil.AddLog(LogStr, LogType.ERROR);
      }
    }
    #endregion

    #region 수용가 검색
    private bool CanSuyonggaSearchClick(object obj)
    {
      return true;
    }

    /// <summary>
    /// Toggles the customer search panel; the search view model itself was created once in the
    /// constructor and is reused.
    /// </summary>
    private void OnSuyonggaSearchClick(object obj)
    {
      try
      {
        if (!CanSuyonggaSearchClick(obj))
        {
          return;
        }
        LogUtil.AddLog($"SuyonggaSearch obj={obj}");

        IsUseSuyonggaSearchView = !IsUseSuyonggaSearchView;

        // 레이어 속성 뷰 끔
        LayerAttitudeViewOff();
      }
      catch (Exception ex)
      {
        IsBusy = false;
        LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
        LogUtil.AddLog(LogStr, LogType.ERROR);
      }
    }
    #endregion

    #region 지도 항목 팝업
    private bool CanMapTypeChangeClick(object obj)
    {
      return true;
    }

    /// <summary>
    /// Opens the button's context menu in code so a plain click shows it; any other kind of
    /// parameter is ignored.
    /// </summary>
    private void OnMapTypeChangeClick(object obj)
    {
      try
      {
        if (!CanMapTypeChangeClick(obj))
        {
          return;
        }
        LogUtil.AddLog($"MapTypeChange obj={obj}");

        Button button = obj as Button;

        if (button != null)
        {
          button.ContextMenu.IsOpen = true;
          // The menu's DataContext is pointed at this view model so bindings inside the menu
          // resolve against it.
          button.ContextMenu.DataContext = this;
        }
      }
      catch (Exception ex)
      {
        IsBusy = false;
        LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
        LogUtil.AddLog(LogStr, LogType.ERROR);
      }
    }

    private bool CanThemeMapItemToggle(object obj)
    {
      return true;
    }

    /// <summary>
    /// Forwards a theme item toggle to the map together with the full theme list, so the map can
    /// rebuild its theme layers from every item's state.
    /// </summary>
    private async void OnThemeMapItemToggle(object obj)
    {
      try
      {
        if (!CanThemeMapItemToggle(obj))
        {
          return;
        }
        LogUtil.AddLog($"테마 지도 항목 토글: obj={obj}");

        // IsBusy brackets a call made without await, so it is set and cleared within the same
        // call.
        IsBusy = true;
        if (obj is ThemeLayerInfo layer)
        {
          if (MapVM != null)
          {
            // ToList passes a new List holding the current items, so later changes to the
            // observable collection do not alter what the map received.
            MapVM.ThemaMapUpdate(layer, ThemeLayerInfoList.ToList());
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

    #endregion

    #region IDisposable
    /// <summary>
    /// Disposes this view model before running the base teardown, so MapVM is released first.
    /// </summary>
    public override void Destroyed()
    {
      Dispose();
      base.Destroyed();
    }

    #region IDisposable
    /// <summary>
    /// MapVM is released only on an explicit dispose and only while disposedValue is false; the
    /// base class handles its own resources afterwards.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (!disposedValue)
      {
        if (disposing)
        {
          // Setting MapVM to null afterwards makes later null-conditional calls from open section
          // windows and commands do nothing.
          MapVM?.Dispose();
          MapVM = null;
        }
      }
      base.Dispose(disposing);
    }
    #endregion
    #endregion

    #region Private Views
    /// <summary>
    /// Loaded per instance from the shared resource file in the DorleZo assembly; as a field
    /// initializer it is ready before the constructor body runs the init methods that read marker
    /// images from it.
    /// </summary>
    private ResourceDictionary _resourceDictionary = new ResourceDictionary { Source = new Uri("pack://application:,,,/DorleZo;component/Themes/CommonResources.xaml", UriKind.RelativeOrAbsolute) };

    #region 수도시설관리도 ThemaMap 초기화
    // 서버에 정의된 목록이 없으면 목록 별로 관리
    private void ThemeMapInit()
    {
      // Builds the fixed list of 33 theme layers; each entry names the WMS layer, its 2D and 3D
      // style names and the zoom range in which it is requested, and all entries share one
      // CheckChanged handler.
      try
      {
        // Road layer with the widest zoom range in the list, 9 to 19.
        var _item1 = new ThemeLayerInfo()
        {
          Name = "도로",
          WmsName = "lt_l_moctlink",
          StyleName = "lt_l_moctlink_color",
          Style3DName = "lt_l_moctlink_3d",
          WmsMaxZoomLevel = 19,
          WmsMinZoomLevel = 9,
          Remark = "도로명",
        };
        // Every theme item is subscribed to the same handler before it is added to the list.
        _item1.CheckChanged += ThemeLayerInfo_CheckChanged;

        ThemeLayerInfoList.Add(_item1);

        // The two cadastral layers use very narrow ranges (18 to 19 here, 17 to 19 for the next),
        // so they only appear when zoomed far in.
        var _item2 = new ThemeLayerInfo()
        {
          Name = "지적도-부번",
          WmsName = "lp_pa_cbnd_bubun",
          StyleName = "lp_pa_cbnd_bubun",
          Style3DName = "lp_pa_cbnd_bubun_line",
          WmsMaxZoomLevel = 19,
          WmsMinZoomLevel = 18,
          Remark = "지적법에 의하여 1구역마다 지번을 붙이고, 그에 대한 지목·경계로 구분한다",
        };
        _item2.CheckChanged += ThemeLayerInfo_CheckChanged;

        ThemeLayerInfoList.Add(_item2);

        var _item3 = new ThemeLayerInfo()
        {
          Name = "지적도-본번",
          WmsName = "lp_pa_cbnd_bonbun",
          StyleName = "lp_pa_cbnd_bonbun",
          Style3DName = "lp_pa_cbnd_bonbun_line",
          WmsMaxZoomLevel = 19,
          WmsMinZoomLevel = 17,
          Remark = "지적법에 의하여 1구역마다 지번을 붙이고, 그에 대한 지목·경계로 구분한다",
        };
        _item3.CheckChanged += ThemeLayerInfo_CheckChanged;

        ThemeLayerInfoList.Add(_item3);

        var _item4 = new ThemeLayerInfo()
        {
          Name = "사업지구경계도",
          WmsName = "lt_c_lhzone",
          StyleName = "lt_c_lhzone",
          Style3DName = "lt_c_lhzone",
          WmsMaxZoomLevel = 16,
          WmsMinZoomLevel = 10,
          Remark = "도시지역과 그 주변지역에 안정적인 주택,택지의 공급위해 일정구역을 지정해 택지를 조성하는 곳",
        };
        _item4.CheckChanged += ThemeLayerInfo_CheckChanged;

        ThemeLayerInfoList.Add(_item4);

        var _item5 = new ThemeLayerInfo()
        {
          Name = "도로명주소건물",
          WmsName = "lt_c_spbd",
          StyleName = "lt_c_spbd",
          Style3DName = "lt_c_spbd_nl",
          WmsMaxZoomLevel = 19,
          WmsMinZoomLevel = 17,
          Remark = "도로명과 건물번호에 의해 표기하는 주소 체계",
        };
        _item5.CheckChanged += ThemeLayerInfo_CheckChanged;

        ThemeLayerInfoList.Add(_item5);

        var _item6 = new ThemeLayerInfo()
        {
          Name = "도로명주소도로",
          WmsName = "lt_l_sprd",
          StyleName = "lt_l_sprd",
          Style3DName = "lt_l_sprd_l",
          WmsMaxZoomLevel = 19,
          WmsMinZoomLevel = 17,
          Remark = "도로명과 건물번호에 의해 표기하는 주소 체계",
        };
        _item6.CheckChanged += ThemeLayerInfo_CheckChanged;

        ThemeLayerInfoList.Add(_item6);

        // The four administrative boundary layers all use 10 to 15, so they drop out at the
        // deepest zoom levels where the cadastral layers take over.
        var _item7 = new ThemeLayerInfo()
        {
          Name = "광역시도",
          WmsName = "lt_c_adsido",
          StyleName = "lt_c_adsido",
          Style3DName = "lt_c_adsido_3d",
          WmsMaxZoomLevel = 15,
          WmsMinZoomLevel = 10,
          Remark = "특광역시 단위로 구획된 경계도",
        };
        _item7.CheckChanged += ThemeLayerInfo_CheckChanged;

        ThemeLayerInfoList.Add(_item7);

        var _item8 = new ThemeLayerInfo()
        {
          Name = "시군구",
          WmsName = "lt_c_adsigg",
          StyleName = "lt_c_adsigg",
          Style3DName = "lt_c_adsigg_3d",
          WmsMaxZoomLevel = 15,
          WmsMinZoomLevel = 10,
          Remark = "시군구 단위로 구획된 경계도",
        };
        _item8.CheckChanged += ThemeLayerInfo_CheckChanged;

        ThemeLayerInfoList.Add(_item8);

        var _item9 = new ThemeLayerInfo()
        {
          Name = "읍면동",
          WmsName = "lt_c_ademd",
          StyleName = "lt_c_ademd",
          Style3DName = "lt_c_ademd_3d",
          WmsMaxZoomLevel = 15,
          WmsMinZoomLevel = 10,
          Remark = "읍면동 단위로 구획된 경계도",
        };
        _item9.CheckChanged += ThemeLayerInfo_CheckChanged;

        ThemeLayerInfoList.Add(_item9);

        var _item10 = new ThemeLayerInfo()
        {
          Name = "리",
          WmsName = "lt_c_adri",
          StyleName = "lt_c_adri",
          Style3DName = "lt_c_adri_3d",
          WmsMaxZoomLevel = 15,
          WmsMinZoomLevel = 10,
          Remark = "리 단위로 구획된 경계도",
        };
        _item10.CheckChanged += ThemeLayerInfo_CheckChanged;

        ThemeLayerInfoList.Add(_item10);

        // The three basin layers and the stream network share the 13 to 16 range.
        var _item11 = new ThemeLayerInfo()
        {
          Name = "대권역",
          WmsName = "lt_c_wkmbbsn",
          StyleName = "lt_c_wkmbbsn",
          Style3DName = "lt_c_wkmbbsn_3d",
          WmsMaxZoomLevel = 16,
          WmsMinZoomLevel = 13,
          Remark = "5대강 권역과 해안 지역, 제주도를 구분하여 기준을 설정",
        };
        _item11.CheckChanged += ThemeLayerInfo_CheckChanged;

        ThemeLayerInfoList.Add(_item11);

        var _item12 = new ThemeLayerInfo()
        {
          Name = "중권역",
          WmsName = "lt_c_wkmmbsn",
          StyleName = "lt_c_wkmmbsn",
          Style3DName = "lt_c_wkmmbsn_3d",
          WmsMaxZoomLevel = 16,
          WmsMinZoomLevel = 13,
          Remark = "국내 물관련 기관간 자료를 공동으로 활용하기 위한 기준 공통유역",
        };
        _item12.CheckChanged += ThemeLayerInfo_CheckChanged;

        ThemeLayerInfoList.Add(_item12);

        var _item13 = new ThemeLayerInfo()
        {
          Name = "표준권역",
          WmsName = "lt_c_wkmsbsn",
          StyleName = "lt_c_wkmsbsn",
          Style3DName = "lt_c_wkmsbsn_3d",
          WmsMaxZoomLevel = 16,
          WmsMinZoomLevel = 13,
          Remark = "국가,지방하천의 합류점과, 주요 댐, 수위표지점 등을 고려하여 유역을 분할",
        };
        _item13.CheckChanged += ThemeLayerInfo_CheckChanged;

        ThemeLayerInfoList.Add(_item13);

        var _item14 = new ThemeLayerInfo()
        {
          Name = "하천망",
          WmsName = "lt_c_wkmstrm",
          StyleName = "lt_c_wkmstrm",
          Style3DName = "lt_c_wkmstrm_3d",
          WmsMaxZoomLevel = 16,
          WmsMinZoomLevel = 13,
          Remark = "하천법상의 하천경계",
        };
        _item14.CheckChanged += ThemeLayerInfo_CheckChanged;

        ThemeLayerInfoList.Add(_item14);

        // Water quality and treatment facility layers from here to the protection zone and village
        // sewer entries all use 12 to 16, with the same name for WMS layer, 2D style and 3D style.
        var _item15 = new ThemeLayerInfo()
        {
          Name = "수질측정망도시관류지점",
          WmsName = "lt_p_weissitemf",
          StyleName = "lt_p_weissitemf",
          Style3DName = "lt_p_weissitemf",
          WmsMaxZoomLevel = 16,
          WmsMinZoomLevel = 12,
          Remark = "수질측정망도시관류지점",
        };
        _item15.CheckChanged += ThemeLayerInfo_CheckChanged;

        ThemeLayerInfoList.Add(_item15);

        var _item16 = new ThemeLayerInfo()
        {
          Name = "수질측정망공단배수지점",
          WmsName = "lt_p_weissiteme",
          StyleName = "lt_p_weissiteme",
          Style3DName = "lt_p_weissiteme",
          WmsMaxZoomLevel = 16,
          WmsMinZoomLevel = 12,
          Remark = "수질측정망공단배수지점",
        };
        _item16.CheckChanged += ThemeLayerInfo_CheckChanged;

        ThemeLayerInfoList.Add(_item16);

        var _item17 = new ThemeLayerInfo()
        {
          Name = "수질측정망하천수지점",
          WmsName = "lt_p_weissitema",
          StyleName = "lt_p_weissitema",
          Style3DName = "lt_p_weissitema",
          WmsMaxZoomLevel = 16,
          WmsMinZoomLevel = 12,
          Remark = "수질측정망도시관류지점",
        };
        _item17.CheckChanged += ThemeLayerInfo_CheckChanged;

        ThemeLayerInfoList.Add(_item17);

        var _item18 = new ThemeLayerInfo()
        {
          Name = "수질측정망호소수지점",
          WmsName = "lt_p_weissitemb",
          StyleName = "lt_p_weissitemb",
          Style3DName = "lt_p_weissitemb",
          WmsMaxZoomLevel = 16,
          WmsMinZoomLevel = 12,
          Remark = "수질측정망하천수지점",
        };
        _item18.CheckChanged += ThemeLayerInfo_CheckChanged;

        ThemeLayerInfoList.Add(_item18);

        var _item19 = new ThemeLayerInfo()
        {
          Name = "하수종말처리시설",
          WmsName = "lt_p_weisplafacw",
          StyleName = "lt_p_weisplafacw",
          Style3DName = "lt_p_weisplafacw",
          WmsMaxZoomLevel = 16,
          WmsMinZoomLevel = 12,
          Remark = "하수종말처리시설",
        };
        _item19.CheckChanged += ThemeLayerInfo_CheckChanged;

        ThemeLayerInfoList.Add(_item19);

        var _item20 = new ThemeLayerInfo()
        {
          Name = "상수원보호",
          WmsName = "lt_c_um710",
          StyleName = "lt_c_um710",
          Style3DName = "lt_c_um710",
          WmsMaxZoomLevel = 16,
          WmsMinZoomLevel = 12,
          Remark = "수도법에 근거해 상수원의 확보와 수질보전을 위하여 필요가 인정되는 지역",
        };
        _item20.CheckChanged += ThemeLayerInfo_CheckChanged;

        ThemeLayerInfoList.Add(_item20);

        var _item21 = new ThemeLayerInfo()
        {
          Name = "매립장침출수처리시설",
          WmsName = "lt_p_weisplafacl",
          StyleName = "lt_p_weisplafacl",
          Style3DName = "lt_p_weisplafacl",
          WmsMaxZoomLevel = 16,
          WmsMinZoomLevel = 12,
          Remark = "매립장침출수처리시설",
        };
        _item21.CheckChanged += ThemeLayerInfo_CheckChanged;

        ThemeLayerInfoList.Add(_item21);

        var _item22 = new ThemeLayerInfo()
        {
          Name = "기타공동처리시설",
          WmsName = "lt_p_weisplaface",
          StyleName = "lt_p_weisplaface",
          Style3DName = "lt_p_weisplaface",
          WmsMaxZoomLevel = 16,
          WmsMinZoomLevel = 12,
          Remark = "기타공동처리시설",
        };
        _item22.CheckChanged += ThemeLayerInfo_CheckChanged;

        ThemeLayerInfoList.Add(_item22);

        var _item23 = new ThemeLayerInfo()
        {
          Name = "농공단지처리시설",
          WmsName = "lt_p_weisplafaca",
          StyleName = "lt_p_weisplafaca",
          Style3DName = "lt_p_weisplafaca",
          WmsMaxZoomLevel = 16,
          WmsMinZoomLevel = 12,
          Remark = "농공단지처리시설",
        };
        _item23.CheckChanged += ThemeLayerInfo_CheckChanged;

        ThemeLayerInfoList.Add(_item23);

        var _item24 = new ThemeLayerInfo()
        {
          Name = "마을하수도",
          WmsName = "lt_p_weisplafacv",
          StyleName = "lt_p_weisplafacv",
          Style3DName = "lt_p_weisplafacv",
          WmsMaxZoomLevel = 16,
          WmsMinZoomLevel = 12,
          Remark = "마을하수도",
        };
        _item24.CheckChanged += ThemeLayerInfo_CheckChanged;

        ThemeLayerInfoList.Add(_item24);

        // Geology and groundwater layers from here to the end use 13 to 16.
        var _item25 = new ThemeLayerInfo()
        {
          Name = "단층",
          WmsName = "lt_l_gimsfault",
          StyleName = "lt_l_gimsfault",
          Style3DName = "lt_l_gimsfault",
          WmsMaxZoomLevel = 16,
          WmsMinZoomLevel = 13,
          Remark = "외부의 힘을 받은 지각이 두 개의 조각으로 끊어져 어긋난 지질구조",
        };
        _item25.CheckChanged += ThemeLayerInfo_CheckChanged;

        ThemeLayerInfoList.Add(_item25);

        var _item26 = new ThemeLayerInfo()
        {
          Name = "수문지질단위",
          WmsName = "lt_c_gimshydro",
          StyleName = "lt_c_gimshydro",
          Style3DName = "lt_c_gimshydro",
          WmsMaxZoomLevel = 16,
          WmsMinZoomLevel = 13,
          Remark = "충적층지하수와 암반지하수를 수문지질단위로 분류",
        };
        _item26.CheckChanged += ThemeLayerInfo_CheckChanged;

        ThemeLayerInfoList.Add(_item26);

        var _item27 = new ThemeLayerInfo()
        {
          Name = "전기전도도",
          WmsName = "lt_l_gimsec",
          StyleName = "lt_l_gimsec",
          Style3DName = "lt_l_gimsec",
          WmsMaxZoomLevel = 16,
          WmsMinZoomLevel = 13,
          Remark = "전기가 통하기 쉬운 정도를 나타내는 값",
        };
        _item27.CheckChanged += ThemeLayerInfo_CheckChanged;

        ThemeLayerInfoList.Add(_item27);

        var _item28 = new ThemeLayerInfo()
        {
          Name = "지질구조밀도",
          WmsName = "lt_c_gimslinea",
          StyleName = "lt_c_gimslinea",
          Style3DName = "lt_c_gimslinea",
          WmsMaxZoomLevel = 16,
          WmsMinZoomLevel = 13,
          Remark = "대상지역의 밀도분포특성을 고려하여 설정",
        };
        _item28.CheckChanged += ThemeLayerInfo_CheckChanged;

        ThemeLayerInfoList.Add(_item28);

        var _item29 = new ThemeLayerInfo()
        {
          Name = "지질구조선",
          WmsName = "lt_l_gimslinea",
          StyleName = "lt_l_gimslinea",
          Style3DName = "lt_l_gimslinea",
          WmsMaxZoomLevel = 16,
          WmsMinZoomLevel = 13,
          Remark = "지층이나, 좁게는 기반암석, 더 좁게는 독립된 암체 등에 나타나는 선구조",
        };
        _item29.CheckChanged += ThemeLayerInfo_CheckChanged;

        ThemeLayerInfoList.Add(_item29);

        var _item30 = new ThemeLayerInfo()
        {
          Name = "지하수등수심선",
          WmsName = "lt_l_gimsdepth",
          StyleName = "lt_l_gimsdepth",
          Style3DName = "lt_l_gimsdepth",
          WmsMaxZoomLevel = 16,
          WmsMinZoomLevel = 13,
          Remark = "지하수의 수심이 같은 점을 연결한 선",
        };
        _item30.CheckChanged += ThemeLayerInfo_CheckChanged;

        ThemeLayerInfoList.Add(_item30);

        var _item31 = new ThemeLayerInfo()
        {
          Name = "지하수등수위선",
          WmsName = "lt_l_gimspoten",
          StyleName = "lt_l_gimspoten",
          Style3DName = "lt_l_gimspoten",
          WmsMaxZoomLevel = 16,
          WmsMinZoomLevel = 13,
          Remark = "차원 지하수 흐름장에서 총수두가 같은 점을 연결한 선",
        };
        _item31.CheckChanged += ThemeLayerInfo_CheckChanged;

        ThemeLayerInfoList.Add(_item31);

        var _item32 = new ThemeLayerInfo()
        {
          Name = "지하수유동방향",
          WmsName = "lt_l_gimsdirec",
          StyleName = "lt_l_gimsdirec",
          Style3DName = "lt_l_gimsdirec",
          WmsMaxZoomLevel = 16,
          WmsMinZoomLevel = 13,
          Remark = "지하수의 흐름방향을 말하며, 투수층의 경사와 투수성의 정도에 따라 영향",
        };
        _item32.CheckChanged += ThemeLayerInfo_CheckChanged;

        ThemeLayerInfoList.Add(_item32);

        // Last entry; the list is now complete with 33 items in display order.
        var _item33 = new ThemeLayerInfo()
        {
          Name = "토양도",
          WmsName = "lt_c_gimsscs",
          StyleName = "lt_c_gimsscs",
          Style3DName = "lt_c_gimsscs",
          WmsMaxZoomLevel = 16,
          WmsMinZoomLevel = 13,
          Remark = "토양조사 결과를 알기 쉽게 분류하고 기호로 표시",
        };
        _item33.CheckChanged += ThemeLayerInfo_CheckChanged;

        ThemeLayerInfoList.Add(_item33);
      }
      catch (Exception ex)
      {
        // An exception partway through leaves every item added before it in the list.
        LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
      }
    }
    #endregion

    #region 수도시설관리도 레이어
    /// <summary>
    /// Copies the server-provided GIS layer definitions into LayerList, keeping only entries mapped
    /// as layers and attaching a marker image to each.
    /// </summary>
    private async void LayerInit()
    {
      try
      {
        var _layerList = MainVM.GisLayerModelInfoList;
        foreach (var _layer in _layerList)
        {
          // Entries with any other mapping type are skipped, so LayerList holds only LAYER
          // mappings.
          if (_layer.MappingType == GisMappingType.LAYER)
          {
            var _layerinfo = new LayerInfo();
            _layerinfo.BaseAttKey = _layer.BaseAttKey;
            _layerinfo.BaseLayerKey = _layer.BaseLayerKey;
            _layerinfo.TargetLayerName = _layer.TargetLayerName;
            _layerinfo.TargetAttName = _layer.TargetAttName;
            _layerinfo.DisplayName = _layer.DisplayName;
            _layerinfo.ShapeType = _layer.ShapeType;
            // Each layer's check change goes through Layerinfo_CheckChanged, which redraws the
            // whole map.
            _layerinfo.CheckChanged += Layerinfo_CheckChanged;
            // Uses the base layer key as the image selector; an unknown key yields a null or empty
            // image instead of stopping the loop.
            _layerinfo.LayerMarker = LayerMarkerImage(_layerinfo.BaseLayerKey);

            LayerList.Add(_layerinfo);
          }
        }
      }
      catch (Exception ex)
      {
        LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
      }
    }

    /// <summary>
    /// Maps a base layer key string to a marker image from the shared resource file; several keys
    /// can share one image.
    /// </summary>
    private BitmapImage LayerMarkerImage(string basekey)
    {
      try
      {
        BitmapImage bitmapImage = new BitmapImage();
        // Enum.Parse throws for a string that is not a GisBaseLayerKey name, which lands in the
        // catch and returns null.
        switch ((GisBaseLayerKey)Enum.Parse(typeof(GisBaseLayerKey), basekey))
        {
          case GisBaseLayerKey.MAP__AIR_VALVE:         // 공기배출밸브
            bitmapImage = (BitmapImage)_resourceDictionary["LayerAirMarkerImage"];
            break;
          case GisBaseLayerKey.MAP__FIREPLUG:             // 소화전 (the second hydrant key, LayerFireplugMarkerImage, maps here too)
            bitmapImage = (BitmapImage)_resourceDictionary["LayerHydrantMarkerImage"];
            break;
          case GisBaseLayerKey.MAP__DECLINATION_VAVLE:             // 감수밸브
            bitmapImage = (BitmapImage)_resourceDictionary["LayerDeclinationMarkerImage"];
            break;
          case GisBaseLayerKey.MAP__DECOMPRESSION_VALVE:             // 감압밸브
            bitmapImage = (BitmapImage)_resourceDictionary["LayerDecompressionMarkerImage"];
            break;
          case GisBaseLayerKey.MAP__FLOWMETER:             // 유량계
            bitmapImage = (BitmapImage)_resourceDictionary["LayerFlowMeterMarkerImage"];
            break;
          case GisBaseLayerKey.MAP__ITO_VALVE:                 // 기종점
            bitmapImage = (BitmapImage)_resourceDictionary["LayerItoMarkerImage"];
            break;
          case GisBaseLayerKey.MAP__PRESSURE_FIELD:                 // 압력관측소
            bitmapImage = (BitmapImage)_resourceDictionary["LayerPressureFieldMarkerImage"];
            break;
          case GisBaseLayerKey.MAP__RESERVOIR:             // 배수지
            bitmapImage = (BitmapImage)_resourceDictionary["LayerReservoirMarkerImage"];
            break;
          case GisBaseLayerKey.MAP__REVERSE_VALVE:             // 역류방지밸브
            bitmapImage = (BitmapImage)_resourceDictionary["LayerReversevMarkerImage"];
            break;
          // Both block area keys share the same marker.
          case GisBaseLayerKey.MAP__SMALL_BLOCK_AREA:
          case GisBaseLayerKey.MAP__BUSINESS_AREA:                 // 중블록
            bitmapImage = (BitmapImage)_resourceDictionary["LayerSmallblockMarkerImage"];
            break;
          case GisBaseLayerKey.MAP__WATER_TOWER:             // 급수탑
            bitmapImage = (BitmapImage)_resourceDictionary["LayerWaterTowerMarkerImage"];
            break;
          // All five pipe layer kinds use one pipe marker.
          case GisBaseLayerKey.MAP__PIPE_WIDE_LINE:
          case GisBaseLayerKey.MAP__PIPE_DRAIN_LINE:
          case GisBaseLayerKey.MAP__PIPE_CONVEY_LINE:
          case GisBaseLayerKey.MAP__PIPE_LINE:
          case GisBaseLayerKey.MAP__PIPE_SUPPLY_LINE:                 // 배관
            bitmapImage = (BitmapImage)_resourceDictionary["LayerPipeMarkerImage"];
            break;
          case GisBaseLayerKey.MAP__STOP_VALVE:             // 스톱밸브
            bitmapImage = (BitmapImage)_resourceDictionary["LayerStopvalveMarkerImage"];
            break;
          case GisBaseLayerKey.MAP__PRESSMETER:             // 수압계
            bitmapImage = (BitmapImage)_resourceDictionary["LayerWaterpressureMarkerImage"];
            break;
          case GisBaseLayerKey.MAP__PURIFICALTION_PLANT:             // 정수장
            bitmapImage = (BitmapImage)_resourceDictionary["LayerPurificaltionplantMarkerImage"];
            break;
          case GisBaseLayerKey.MAP__WATER_INTAKE_PLACE:             // 취수장
            bitmapImage = (BitmapImage)_resourceDictionary["LayerWaterintakeplaceMarkerImage"];
            break;
          case GisBaseLayerKey.MAP__WATER_CATCHMENT:             // 취수구
            bitmapImage = (BitmapImage)_resourceDictionary["LayerWatercatchmentMarkerImage"];
            break;
          case GisBaseLayerKey.MAP__PIPE_END:             // 관말
            bitmapImage = (BitmapImage)_resourceDictionary["LayerPipeendMarkerImage"];
            break;
          case GisBaseLayerKey.MAP__PIPE_TAPER:             // 이경관
            bitmapImage = (BitmapImage)_resourceDictionary["LayerPipetaperMarkerImage"];
            break;
          case GisBaseLayerKey.MAP__PUMP_CONTROL:             // 펌프제어반
            bitmapImage = (BitmapImage)_resourceDictionary["LayerPumpcontrolMarkerImage"];
            break;
          case GisBaseLayerKey.MAP__PIPE_DEPTH:
            bitmapImage = (BitmapImage)_resourceDictionary["LayerPipedepthMarkerImage"];
            break;
          case GisBaseLayerKey.MAP__PIPE_MANHOLE:             // 맨홀, 우수맨홀
            bitmapImage = (BitmapImage)_resourceDictionary["LayerManholeMarkerImage"];
            break;
          // A valid key with no case here gets an empty BitmapImage rather than null.
          default:
            bitmapImage = new BitmapImage();
            break;
        }
        return bitmapImage;
      }
      catch (Exception ex)
      {
        // Returning null means the layer still appears in the list, just with no marker.
        LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        return null;
      }
    }

    /// <summary>
    /// Runs after any facility layer check change, and from OnPipeTypeChange with a null argument,
    /// which is acceptable because the layer parameter is never read.
    /// </summary>
    private void Layerinfo_CheckChanged(LayerInfo layer)
    {
      try
      {
        // ActiveLayerCount has no setter, so its binding is refreshed by name here.
        OnPropertyChanged("ActiveLayerCount");

        // Counts checked supply pipe and general pipe layers; other pipe keys such as wide or
        // drain lines do not count here.
        var _pipeLayersCount = LayerList.Where(c => c.BaseLayerKey == GisBaseLayerKey.MAP__PIPE_SUPPLY_LINE.ToString() || c.BaseLayerKey == GisBaseLayerKey.MAP__PIPE_LINE.ToString()).ToList().Where(c => c.IsChecked).Count();

        if (_pipeLayersCount > 0)
        {
          IsUsePipeTypeSelectPanelView = true;
        }
        else
        {
          IsUsePipeTypeSelectPanelView = false;
          // When no pipe layer is checked the base flag is restored; since PipeLayerType checks
          // BASE first, the next redraw uses BASE even if another pipe flag is still true.
          IsPipeBaseChecked = true;
        }

        // The whole list is sent with the resolved pipe styling, so the map redraws from the full
        // current state.
        MapVM.UpdateMap(LayerList, PipeLayerType);
      }
      catch (Exception ex)
      {
        LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
      }
    }
    #endregion

    #region 수도시설관리도 테마레이어
    /// <summary>
    /// Handler attached to every theme item; its body is empty, so theme changes reach the map only
    /// through ThemeMapItemToggleCommand.
    /// </summary>
    private async void ThemeLayerInfo_CheckChanged(ThemeLayerInfo layer)
    {
    }
    #endregion

    #region 데이터레이어
    /// <summary>
    /// Builds the customer data layers, only for sites whose display attribute GROUPNAME equals the
    /// fixed value below; any other site gets an empty list and IsUseDataLayer false.
    /// </summary>
    private async void DataLayerInit()
    {
      try
      {
        // A new collection is assigned before the site check, so the list is empty rather than
        // null for every site.
        DataLayerList = new ObservableCollection<LayerInfo>();
        // Exact, case-sensitive string comparison against the site attribute.
        if (MainVM.CustomerSite.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME) == "melvazo")
        {
          IsUseDataLayer = true;

          // Each data layer carries the server layer name, the attribute column used in legend
          // filters, a display name, a DataLayerType, help text in Note, and a marker image.
          var _layerinfo = new LayerInfo();
          _layerinfo.TargetLayerName = "SuyonggaMETGUCD";
          // ShapePropName becomes the column name in every cql_filter clause built by
          // Legend_CheckChanged for this layer.
          _layerinfo.ShapePropName = "MET_GUCD";
          _layerinfo.DisplayName = "계량기 구경";
          // The DataLayerType is copied onto each legend item and picks which filter branch
          // Legend_CheckChanged runs.
          _layerinfo.DataLayerType = DataLayerType.구경;
          _layerinfo.Note = "- 계량기 구경별 분포현황\n > 활용: 대구경 / 소구경의 지역별 현황 확인";
          // All data layers share one handler, which keeps at most one of them checked at a time.
          _layerinfo.CheckChanged += DataLayerinfo_CheckChanged;
          _layerinfo.LayerMarker = (BitmapImage)_resourceDictionary["DataLayer_MetCD"];
          DataLayerList.Add(_layerinfo);

          var _layerinfo2 = new LayerInfo();
          _layerinfo2.TargetLayerName = "SuyonggaUPJONG";
          _layerinfo2.ShapePropName = "UPJONG";
          _layerinfo2.DisplayName = "수용가 업종";
          _layerinfo2.DataLayerType = DataLayerType.업종;
          _layerinfo2.Note = "- 수용가 업종별 분포현황\n > 활용: 가정용 / 공장 / 영업용 등의 지역별 현황 확인";
          _layerinfo2.CheckChanged += DataLayerinfo_CheckChanged;
          _layerinfo2.LayerMarker = (BitmapImage)_resourceDictionary["DataLayer_Upjong"];
          DataLayerList.Add(_layerinfo2);

          var _layerinfo3 = new LayerInfo();
          _layerinfo3.TargetLayerName = "SuyonggaMeterOld";
          _layerinfo3.ShapePropName = "Meter_Old";
          _layerinfo3.DisplayName = "수용가 내구연한";
          _layerinfo3.DataLayerType = DataLayerType.내용연수;
          _layerinfo3.Note = "- 계량기 내구연한(노후도) 분포현황\n > 활용: 지역별 계량기 노후도 현황 확인";
          _layerinfo3.CheckChanged += DataLayerinfo_CheckChanged;
          _layerinfo3.LayerMarker = (BitmapImage)_resourceDictionary["DataLayer_MeterOld"];
          DataLayerList.Add(_layerinfo3);

          var _layerinfo4 = new LayerInfo();
          _layerinfo4.TargetLayerName = "SuyonggaTAXUseValue";
          _layerinfo4.ShapePropName = "TAX_DA_UseValue";
          _layerinfo4.DisplayName = "전월 과금지침";
          _layerinfo4.DataLayerType = DataLayerType.월과금량;
          _layerinfo4.Note = "- 수용가별 전월 과금지침 분포현황";
          _layerinfo4.CheckChanged += DataLayerinfo_CheckChanged;
          _layerinfo4.LayerMarker = (BitmapImage)_resourceDictionary["DataLayer_Tax"];
          DataLayerList.Add(_layerinfo4);

          var _layerinfo5 = new LayerInfo();
          _layerinfo5.TargetLayerName = "SuyonggaRSSI";
          _layerinfo5.ShapePropName = "RSSI";
          _layerinfo5.DisplayName = "통신품질(RSSI)";
          _layerinfo5.Note = "- 수신된 무선 신호의 전력 현재의 측정 기준 (Received Signal Strength Indicatior)\n > 활용: 지형에 따른 음영지역 현황 확인";
          _layerinfo5.DataLayerType = DataLayerType.전일최종RSSI;
          _layerinfo5.CheckChanged += DataLayerinfo_CheckChanged;
          _layerinfo5.LayerMarker = (BitmapImage)_resourceDictionary["DataLayer_RSSI"];
          DataLayerList.Add(_layerinfo5);

          var _layerinfo6 = new LayerInfo();
          _layerinfo6.TargetLayerName = "SuyonggaRSRP";
          _layerinfo6.ShapePropName = "RSRP";
          _layerinfo6.DisplayName = "통신품질(RSRP)";
          _layerinfo6.DataLayerType = DataLayerType.전일최종RSRP;
          _layerinfo6.Note = "- 최신 LTE 네트워크의 신호 레벨 및 품질 측정 기준/LTE 기준 신호의 힘 (Reference Signals Received Power)\n > 활용: 지형에 따른 음영지역 현황 확인";
          _layerinfo6.CheckChanged += DataLayerinfo_CheckChanged;
          _layerinfo6.LayerMarker = (BitmapImage)_resourceDictionary["DataLayer_RSRP"];
          DataLayerList.Add(_layerinfo6);

          var _layerinfo7 = new LayerInfo();
          _layerinfo7.TargetLayerName = "SuyonggaBattery";
          _layerinfo7.ShapePropName = "Battery";
          _layerinfo7.DisplayName = "단말기 배터리";
          _layerinfo7.DataLayerType = DataLayerType.전일최종배터리경고;
          _layerinfo7.Note = "- 원격단말기 베터리 전압 분포현황\n > 활용: 지역별 베터리 유지관리 필요지역 현황 확인";
          _layerinfo7.CheckChanged += DataLayerinfo_CheckChanged;
          _layerinfo7.LayerMarker = (BitmapImage)_resourceDictionary["DataLayer_Bettery"];
          DataLayerList.Add(_layerinfo7);

          var _layerinfo8 = new LayerInfo();
          _layerinfo8.TargetLayerName = "SuyonggaISPCOMM";
          _layerinfo8.ShapePropName = "ISP_COMM_TYPE";
          _layerinfo8.DisplayName = "통신방식";
          _layerinfo8.DataLayerType = DataLayerType.통신사통신방식;
          _layerinfo8.Note = "- 원격단말기 가입 통신사와 통신방식별 분포현황\n > 활용: 지역별 통신사/ 통신방식 배치 현황 확인";
          _layerinfo8.CheckChanged += DataLayerinfo_CheckChanged;
          _layerinfo8.LayerMarker = (BitmapImage)_resourceDictionary["DataLayer_IspComm"];
          DataLayerList.Add(_layerinfo8);

          var _layerinfo9 = new LayerInfo();
          _layerinfo9.TargetLayerName = "SuyonggaVendor";
          _layerinfo9.ShapePropName = "Vendor_Name";
          _layerinfo9.DisplayName = "단말기 제조사";
          _layerinfo9.DataLayerType = DataLayerType.원격단말기제조사;
          _layerinfo9.Note = " - 원격단말기 제조사별 분포현황\n > 활용: 지역별 원격단말기 제조사 사업배치 현황 확인";
          _layerinfo9.CheckChanged += DataLayerinfo_CheckChanged;
          _layerinfo9.LayerMarker = (BitmapImage)_resourceDictionary["DataLayer_Vendor"];
          DataLayerList.Add(_layerinfo9);

          var _layerinfo10 = new LayerInfo();
          _layerinfo10.TargetLayerName = "SuyonggaBuildStatus";
          _layerinfo10.ShapePropName = "BUILD_STATUS";
          _layerinfo10.DisplayName = "미구축수용가";
          _layerinfo10.DataLayerType = DataLayerType.미구축수용가;
          _layerinfo10.Note = " - 미구축수용가 분포현황 \n > 활용: 미구축 수용가분포를 통해 사업범위, 대상 등 확인";
          _layerinfo10.CheckChanged += DataLayerinfo_CheckChanged;
          _layerinfo10.LayerMarker = (BitmapImage)_resourceDictionary["DataLayer_Tax"];
          DataLayerList.Add(_layerinfo10);
        }
        else
        {
          // No data layers for this site, so the panel is hidden.
          IsUseDataLayer = false;
        }
      }
      catch (Exception ex)
      {
        LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
      }
    }

    /// <summary>
    /// Keeps data layers single-select, rebuilds the legend for the checked layer and redraws the
    /// map without a filter.
    /// </summary>
    private void DataLayerinfo_CheckChanged(LayerInfo layer)
    {
      try
      {
        // The legend is cleared on every change, including unchecks, so a stale legend never stays
        // visible.
        LegendList = new ObservableCollection<DataLayerLegendItem>();
        // On an uncheck the legend stays empty; if nothing is checked any more, the map is told to
        // clear data layers by passing null and true.
        if (layer.IsChecked == false)
        {
          if (DataLayerList.Where(c => c.IsChecked == true).Any())
          {
            IsUseDataLayerLegend = true;
          }
          else
          {
            IsUseDataLayerLegend = false;
            // Passing a null list with true as the last argument asks the map to remove the data
            // layer display.
            MapVM.DataLayerUpdate(null, string.Empty, true);
          }
         
          return;
        }

        // Finds one other checked layer, if any, and unchecks it. Example: with the RSSI layer
        // checked, checking the battery layer unchecks RSSI so only battery stays on.
        var _old = DataLayerList.Where(c =>  c.TargetLayerName != layer.TargetLayerName && c.IsChecked)
          .FirstOrDefault();
        if (_old != null)
        {
          _old.IsChecked = false;
        }

        // Recomputed after the uncheck above, so the legend panel reflects the final single
        // selection.
        if (DataLayerList.Where(c => c.IsChecked == true).Any())
        {
          IsUseDataLayerLegend = true;
        }
        else
        {
          IsUseDataLayerLegend = false;
        }

        // Rebuilds LegendList for the newly checked layer.
        DataLayerLegendUpdate(layer);

        // An empty filter string is passed here, so the newly selected layer is drawn without
        // legend filtering until a legend item is toggled.
        MapVM.DataLayerUpdate(DataLayerList, string.Empty, false);
      }
      catch (Exception ex)
      {
        LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
      }
    }

    /// <summary>
    /// Builds the legend for one data layer, chosen by its TargetLayerName; a name with no branch
    /// leaves an empty legend.
    /// </summary>
    private void DataLayerLegendUpdate(LayerInfo layer)
    {
      try
      {
        LegendList = new ObservableCollection<DataLayerLegendItem>();
        // Each legend title below must match a title tested in Legend_CheckChanged exactly, or
        // toggling that entry adds no clause to the filter.
        if (layer.TargetLayerName == "SuyonggaUseValue")
        {
          var _item = new DataLayerLegendItem()
          {
            LegendTitle = "1톤이하",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0x9F, 0xAD, 0xFF)),
          };
          // Every legend item is wired to Legend_CheckChanged and carries the layer's name, column
          // and data type, so the handler can rebuild the filter from any item.
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.전일사용량;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "1~5톤",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0x57, 0x6F, 0xFF)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.전일사용량;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "5~10톤",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0x29, 0x39, 0xFF)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.전일사용량;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "10톤초과",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0x04, 0x04, 0xA3)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.전일사용량;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "이상값",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0xE9, 0xF3, 0xFF)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.전일사용량;
          LegendList.Add(_item);
        }

        else if (layer.TargetLayerName == "SuyonggaMETGUCD")
        {

          // Meter size buckets; the last entry covers the value 0 in the filter.
          var _item = new DataLayerLegendItem()
          {
            LegendTitle = "20mm미만",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0xEF, 0x68, 0x9B)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.구경;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "20~50mm미만",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0xF2, 0x71, 0x46)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.구경;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "50~100mm미만",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0xFE, 0xCE, 0x0D)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.구경;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "100~200mm미만",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0x0B, 0x9A, 0x47)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.구경;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "200mm이상",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0x31, 0x67, 0x9B)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.구경;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "기타",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0xD2, 0x23, 0x2A)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.구경;
          LegendList.Add(_item);
        }
        else if (layer.TargetLayerName == "SuyonggaUPJONG")
        {

          // Business type legend; several entries share a colour, and the title doubles as the
          // value compared in the filter.
          var _item = new DataLayerLegendItem()
          {
            LegendTitle = "미적용업종",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0xD2, 0x23, 0x2A)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.업종;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "일반용",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0xD2, 0x23, 0x2A)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.업종;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "가정용",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0xFE, 0x3B, 0x96)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.업종;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "공용급수전",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0x92, 0x27, 0x8F)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.업종;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "사회복지시설",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0xF1, 0x67, 0x3A)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.업종;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "학교군부대",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0xFE, 0xCD, 0x06)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.업종;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "군부대",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0xB7, 0x9A, 0xC8)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.업종;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "학교",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0x98, 0xCD, 0x99)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.업종;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "영업용",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0x35, 0x20, 0x63)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.업종;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "욕탕용",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0x0B, 0x9A, 0x47)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.업종;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "제조업소",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0x37, 0xC3, 0xF8)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.업종;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "사설소화전",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0x31, 0x67, 0x9B)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.업종;
          LegendList.Add(_item);
        }

        else if (layer.TargetLayerName == "SuyonggaMeterOld")
        {

          // Age buckets in years plus an entry for negative values; the filter uses 0 to 1, 1 to
          // 3, 3 to 5, 5 to 7, then 7 and above.
          var _item = new DataLayerLegendItem()
          {
            LegendTitle = "1년미만",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0x08, 0x60, 0x6B)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.내용연수;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "1~3년",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0x73, 0xB3, 0xD7)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.내용연수;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "3~5년",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0x88, 0xD1, 0x7C)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.내용연수;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "5~7년",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0xFB, 0x3E)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.내용연수;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "7년초과",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0xD2, 0x23, 0x2A)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.내용연수;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "이상값",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0xD2, 0x23, 0x2A)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.내용연수;
          LegendList.Add(_item);
        }
        else if (layer.TargetLayerName == "SuyonggaConnection")
        {

          // Receive status legend; each title is turned into a comparison against one fixed code
          // in the filter.
          var _item = new DataLayerLegendItem()
          {
            LegendTitle = "통신실패",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0xFE, 0xD2, 0x20)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.전일수신상태;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "수신실패",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0xD6, 0x39, 0x3F)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.전일수신상태;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "검침실패",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0xEF, 0x3B, 0x96)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.전일수신상태;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "정상",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0x37, 0xC3, 0xF8)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.전일수신상태;
          LegendList.Add(_item);
        }
        else if (layer.TargetLayerName == "SuyonggaRSSI")
        {

          // RSSI buckets in dBm; titles state the same bounds that Legend_CheckChanged writes into
          // the filter.
          var _item = new DataLayerLegendItem()
          {
            LegendTitle = "강함:-90dBm이상",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0x08, 0x30, 0x6B)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.전일최종RSSI;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "양호:-90dBm미만, -105dBm이상",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0x73, 0xB3, 0xD7)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.전일최종RSSI;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "보통:-105dBm미만, -120dBm이상",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0xBF, 0xE0, 0xB8)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.전일최종RSSI;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "약함:-120dBm미만",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0xD6, 0x39, 0x3F)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.전일최종RSSI;
          LegendList.Add(_item);
        }
        else if (layer.TargetLayerName == "SuyonggaRSRP")
        {

          // RSRP buckets; two entries share a leading word and differ only in their bounds, so the
          // full title is what distinguishes them in the filter.
          var _item = new DataLayerLegendItem()
          {
            LegendTitle = "강함:-80dBm이상",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0x08, 0x30, 0x6B)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.전일최종RSRP;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "보통:-80dBm미만, -100dBm이상",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0x73, 0xB3, 0xD7)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.전일최종RSRP;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "보통:-100dBm미만, -120dBm이상",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0xBF, 0xE0, 0xB8)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.전일최종RSRP;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "약함:-120dBm미만",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0xD6, 0x39, 0x3F)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.전일최종RSRP;

          LegendList.Add(_item);
        }
        else if (layer.TargetLayerName == "SuyonggaBattery")
        {

          // Battery voltage buckets plus an entry for negative readings.
          var _item = new DataLayerLegendItem()
          {
            LegendTitle = "좋음(2.3V이상)",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0x73, 0xB3, 0xD7)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.전일최종배터리경고;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "양호(1.2V~2.3V)",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0x88, 0xD1, 0x7C)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.전일최종배터리경고;

          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "불량(0~1.2V)",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0xD2, 0x23, 0x2A)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.전일최종배터리경고;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "이상값",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0xD2, 0x23, 0x2A)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.전일최종배터리경고;
          LegendList.Add(_item);
        }
        else if (layer.TargetLayerName == "SuyonggaISPCOMM")
        {

          // Carrier and network type combinations; the title text itself is compared against the
          // column.
          var _item = new DataLayerLegendItem()
          {
            LegendTitle = "SKT/LoRa",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0xD3, 0x29, 0x30)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.통신사통신방식;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "SKT/NB_IoT",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0xF0, 0x47, 0x9D)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.통신사통신방식;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "LG/LoRa",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0xA6, 0xCE, 0x38)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.통신사통신방식;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "LG/NB_IoT",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0x0E, 0x9B, 0x49)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.통신사통신방식;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "KT/LoRa",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0xB7, 0x9A, 0xC8)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.통신사통신방식;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "KT/NB_IoT",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0x92, 0x27, 0x8F)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.통신사통신방식;
          LegendList.Add(_item);
        }
        else if (layer.TargetLayerName == "SuyonggaVendor")
        {

          // Terminal vendor legend; each title is matched as a substring of the column in the
          // filter.
          var _item = new DataLayerLegendItem()
          {
            LegendTitle = "케이스마트피아",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0x31, 0x67, 0x9B)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.원격단말기제조사;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "아이에스테크놀로지",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0xB7, 0x9A, 0xC8)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.원격단말기제조사;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "유비콤",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0xEF, 0x6A, 0x9C)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.원격단말기제조사;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "레오테크",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0xD2, 0x23, 0x2A)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.원격단말기제조사;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "엔티모아",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0xFE, 0xCD, 0x06)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.원격단말기제조사;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "프리스타일",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0x37, 0xC3, 0xF8)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.원격단말기제조사;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "하이텍이피씨",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0x99, 0xCD, 0x9A)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.원격단말기제조사;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "가암테크",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0x0B, 0x9A, 0x47)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.원격단말기제조사;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "유솔",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0xF1, 0x67, 0x3A)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.원격단말기제조사;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "청호정밀",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0xF9, 0xF5, 0x9B)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.원격단말기제조사;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "영아이티",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0x92, 0x27, 0x8F)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.원격단말기제조사;
          LegendList.Add(_item);
        }
        else if (layer.TargetLayerName == "SuyonggaTAXGumChim")
        {

          // Two-state legend for this layer name.
          var _item = new DataLayerLegendItem()
          {
            LegendTitle = "정상",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0x31, 0x67, 0x9B)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.월과금지침;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "불량",
            MarkerBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0xD2, 0x23, 0x2A)),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.월과금지침;
          LegendList.Add(_item);
        }
        else if (layer.TargetLayerName == "SuyonggaBuildStatus")
        {

          // Build status legend using standard named colours instead of ARGB values.
          var _item = new DataLayerLegendItem()
          {
            LegendTitle = "미구축",
            MarkerBrush = new SolidColorBrush(Colors.Red),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.미구축수용가;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "진행중",
            MarkerBrush = new SolidColorBrush(Colors.Orange),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.미구축수용가;
          LegendList.Add(_item);

          _item = new DataLayerLegendItem()
          {
            LegendTitle = "설치완료",
            MarkerBrush = new SolidColorBrush(Colors.Green),
          };
          _item.CheckChanged += Legend_CheckChanged;
          _item.TargetLayerName = layer.TargetLayerName;
          _item.ShapePropName = layer.ShapePropName;
          _item.DataLayerType = DataLayerType.미구축수용가;
          LegendList.Add(_item);
        }
      }
      catch (Exception ex)
      {
        LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
      }
    }

    /// <summary>
    /// Rebuilds the full cql_filter from every checked legend item in LegendList, not just the
    /// toggled one, and sends it to the map; the toggled item supplies only the column and the data
    /// type.
    /// </summary>
    private void Legend_CheckChanged(DataLayerLegendItem item)
    {
      try
      {
        // The column comes from the toggled item; all items in one legend share it because
        // DataLayerLegendUpdate copies it from the same layer.
        var _column = item.ShapePropName;
        var _cqlFilter = string.Empty;
        // NONE returns before any map call, so the current filter stays as it was.
        if (item.DataLayerType == DataLayerType.NONE)
        {
          return;
        }
        else if (item.DataLayerType == DataLayerType.내용연수)
        {
          // Each checked bucket appends one clause ending in " OR "; the trailing separator is
          // removed at the end.
          foreach (var itemLegend in LegendList)
          {
            if (itemLegend.LegendTitle == "1년미만" && itemLegend.IsUseChecked)
            {
              // Lower bound inclusive, upper bound exclusive, so a value of exactly 1 falls in the
              // next bucket.
              _cqlFilter += $"({_column} >= 0 AND {_column} < 1) OR ";
            }
            else if (itemLegend.LegendTitle == "1~3년" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} >= 1 AND {_column} < 3) OR ";
            }
            else if (itemLegend.LegendTitle == "3~5년" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} >= 3 AND {_column} < 5) OR ";
            }
            else if (itemLegend.LegendTitle == "5~7년" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} >= 5 AND {_column} < 7) OR ";
            }
            else if (itemLegend.LegendTitle == "7년초과" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} >= 7) OR ";
            }
            else if (itemLegend.LegendTitle == "이상값" && itemLegend.IsUseChecked)
            {
              // Negative readings are gathered under this entry.
              _cqlFilter += $"({_column} <= -1) OR ";
            }
          }
        }
        else if (item.DataLayerType == DataLayerType.구경)
        {
          foreach (var itemLegend in LegendList)
          {
            if (itemLegend.LegendTitle == "20mm미만" && itemLegend.IsUseChecked)
            {
              // Zero is excluded here because it belongs to the last bucket below.
              _cqlFilter += $"({_column} > 0 AND {_column} < 20) OR ";
            }
            else if (itemLegend.LegendTitle == "20~50mm미만" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} >= 20 AND {_column} < 50) OR ";
            }
            else if (itemLegend.LegendTitle == "50~100mm미만" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} >= 50 AND {_column} < 100) OR ";
            }
            else if (itemLegend.LegendTitle == "100~200mm미만" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} >= 100 AND {_column} < 200) OR ";
            }
            else if (itemLegend.LegendTitle == "200mm이상" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} >= 200) OR ";
            }
            else if (itemLegend.LegendTitle == "기타" && itemLegend.IsUseChecked)
            {
              // Only an exact 0 matches this entry.
              _cqlFilter += $"({_column} = 0) OR ";
            }
          }
        }
        else if (item.DataLayerType == DataLayerType.업종)
        {
          foreach (var itemLegend in LegendList)
          {
            if (itemLegend.LegendTitle == "미적용업종" && itemLegend.IsUseChecked)
            {
              // Empty string matches rows with no business type set.
              _cqlFilter += $"({_column} = '') OR ";
            }
            else if (itemLegend.LegendTitle == "가정용" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} = '가정용') OR ";
            }
            else if (itemLegend.LegendTitle == "공용급수전" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} = '공용급수전') OR ";
            }
            else if (itemLegend.LegendTitle == "사회복지시설" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} = '사회복지시설') OR ";
            }
            else if (itemLegend.LegendTitle == "학교군부대" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} = '학교군부대') OR ";
            }
            else if (itemLegend.LegendTitle == "군부대" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} = '군부대') OR ";
            }
            else if (itemLegend.LegendTitle == "학교" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} = '학교') OR ";
            }
            else if (itemLegend.LegendTitle == "영업용" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} = '영업용') OR ";
            }
            else if (itemLegend.LegendTitle == "욕탕용" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} = '욕탕용') OR ";
            }
            else if (itemLegend.LegendTitle == "제조업소" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} = '제조업소') OR ";
            }
            else if (itemLegend.LegendTitle == "사설소화전" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} = '사설소화전') OR ";
            }
            else if (itemLegend.LegendTitle == "일반용" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} = '일반용') OR ";
            }
            else if (itemLegend.LegendTitle == "전용공업" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} = '전용공업') OR ";
            }
            else if (itemLegend.LegendTitle == "대중탕용" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} = '대중탕용') OR ";
            }
          }
        }
        else if (item.DataLayerType == DataLayerType.원격단말기제조사)
        {
          foreach (var itemLegend in LegendList)
          {
            if (itemLegend.LegendTitle == "케이스마트피아" && itemLegend.IsUseChecked)
            {
              // CQL like with % on both sides matches the name anywhere in the column value.
              _cqlFilter += $"({_column} like '%케이스마트피아%') OR ";
            }
            else if (itemLegend.LegendTitle == "아이에스테크놀로지" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} like '%아이에스테크놀로지%') OR ";
            }
            else if (itemLegend.LegendTitle == "유비콤" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} like '%유비콤%') OR ";
            }
            else if (itemLegend.LegendTitle == "레오테크" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} like '%레오테크%') OR ";
            }
            else if (itemLegend.LegendTitle == "엔티모아" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} like '%엔티모아%') OR ";
            }
            else if (itemLegend.LegendTitle == "프리스타일" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} like '%프리스타일%') OR ";
            }
            else if (itemLegend.LegendTitle == "하이텍이피씨" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} like '%하이텍이피씨%') OR ";
            }
            else if (itemLegend.LegendTitle == "가암테크" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} like '%가암테크%') OR ";
            }
            else if (itemLegend.LegendTitle == "유솔" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} like '%유솔%') OR ";
            }
            else if (itemLegend.LegendTitle == "청호정밀" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} like '%청호정밀%') OR ";
            }
            else if (itemLegend.LegendTitle == "영아이티" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} like '%영아이티%') OR ";
            }
            else if (itemLegend.LegendTitle == "위지트에너지" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} like '%위지트에너지%') OR ";
            }
          }
        }
        else if (item.DataLayerType == DataLayerType.전일사용량)
        {
          foreach (var itemLegend in LegendList)
          {
            if (itemLegend.LegendTitle == "1톤이하" && itemLegend.IsUseChecked)
            {
              // Thresholds for the daily usage legend; only used when a legend carries that type.
              _cqlFilter += $"({_column} < 1) OR ";
            }
            else if (itemLegend.LegendTitle == "1~5톤" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} >= 1 AND {_column} < 5) OR ";
            }
            else if (itemLegend.LegendTitle == "5~10톤" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} >= 5 AND {_column} < 10) OR ";
            }
            else if (itemLegend.LegendTitle == "10톤초과" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} > 10) OR ";
            }
            else if (itemLegend.LegendTitle == "이상값" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} <= -1) OR ";
            }
          }
        }
        else if (item.DataLayerType == DataLayerType.전일수신상태)
        {
          foreach (var itemLegend in LegendList)
          {
            if (itemLegend.LegendTitle == "통신실패" && itemLegend.IsUseChecked)
            {
              // Each status title is mapped to one fixed code value.
              _cqlFilter += $"({_column} = 3) OR ";
            }
            else if (itemLegend.LegendTitle == "수신실패" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} = 1) OR ";
            }
            else if (itemLegend.LegendTitle == "검침실패" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} = 2) OR ";
            }
            else if (itemLegend.LegendTitle == "정상" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} = 4) OR ";
            }
          }
        }
        else if (item.DataLayerType == DataLayerType.전일최종RSSI)
        {
          foreach (var itemLegend in LegendList)
          {
            if (itemLegend.LegendTitle == "강함:-90dBm이상" && itemLegend.IsUseChecked)
            {
              // Example: a reading of -100 fails this clause but matches the next one, -105
              // inclusive to -90 exclusive.
              _cqlFilter += $"({_column} >= -90) OR ";
            }
            else if (itemLegend.LegendTitle == "양호:-90dBm미만, -105dBm이상" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} >= -105 AND {_column} < -90) OR ";
            }
            else if (itemLegend.LegendTitle == "보통:-105dBm미만, -120dBm이상" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} >= -120 AND {_column} < -105) OR ";
            }
            else if (itemLegend.LegendTitle == "약함:-120dBm미만" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} < -120) OR ";
            }
          }
        }
        else if (item.DataLayerType == DataLayerType.전일최종RSRP)
        {
          foreach (var itemLegend in LegendList)
          {
            if (itemLegend.LegendTitle == "강함:-80dBm이상" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} >= -80) OR ";
            }
            else if (itemLegend.LegendTitle == "보통:-80dBm미만, -100dBm이상" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} >= -100 AND {_column} < -80) OR ";
            }
            else if (itemLegend.LegendTitle == "보통:-100dBm미만, -120dBm이상" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} >= -120 AND {_column} < -100) OR ";
            }
            else if (itemLegend.LegendTitle == "약함:-120dBm미만" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} < -120) OR ";
            }
          }
        }
        else if (item.DataLayerType == DataLayerType.전일최종배터리경고)
        {
          foreach (var itemLegend in LegendList)
          {
            if (itemLegend.LegendTitle == "좋음(2.3V이상)" && itemLegend.IsUseChecked)
            {
              // Example: with only the middle and low entries checked the filter becomes "(Battery
              // >= 1.2 AND Battery < 2.3) OR (Battery >= 0 AND Battery < 1.2)".
              _cqlFilter += $"({_column} > 2.3) OR ";
            }
            else if (itemLegend.LegendTitle == "양호(1.2V~2.3V)" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} >= 1.2 AND {_column} < 2.3) OR ";
            }
            else if (itemLegend.LegendTitle == "불량(0~1.2V)" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} >= 0 AND {_column} < 1.2) OR ";
            }
            else if (itemLegend.LegendTitle == "이상값" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} <= -1) OR ";
            }
          }
        }
        else if (item.DataLayerType == DataLayerType.통신사통신방식)
        {
          foreach (var itemLegend in LegendList)
          {
            if (itemLegend.LegendTitle == "SKT/LoRa" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} = 'SKT/LoRa') OR ";
            }
            else if (itemLegend.LegendTitle == "SKT/NB_IoT" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} = 'SKT/NB_IoT') OR ";
            }
            else if (itemLegend.LegendTitle == "LG/LoRa" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} = 'LG/LoRa') OR ";
            }
            else if (itemLegend.LegendTitle == "LG/NB_IoT" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} = 'LG/NB_IoT') OR ";
            }
            else if (itemLegend.LegendTitle == "KT/LoRa" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} = 'KT/LoRa') OR ";
            }
            else if (itemLegend.LegendTitle == "KT/NB_IoT" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} = 'KT/NB_IoT') OR ";
            }
          }
        }
        else if (item.DataLayerType == DataLayerType.월과금량)
        {
          foreach (var itemLegend in LegendList)
          {
            if (itemLegend.LegendTitle == "1톤이하" && itemLegend.IsUseChecked)
            {
              // Unlike the daily usage branch, this lowest bucket also requires a non-negative
              // value.
              _cqlFilter += $"({_column} < 1 AND {_column} >= 0) OR ";
            }
            else if (itemLegend.LegendTitle == "1~5톤" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} >= 1 AND {_column} < 5) OR ";
            }
            else if (itemLegend.LegendTitle == "5~10톤" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} >= 5 AND {_column} < 10) OR ";
            }
            else if (itemLegend.LegendTitle == "10톤초과" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} > 10) OR ";
            }
            else if (itemLegend.LegendTitle == "이상값" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} <= -1) OR ";
            }
          }
        }
        else if (item.DataLayerType == DataLayerType.미구축수용가)
        {
          foreach (var itemLegend in LegendList)
          {
            if (itemLegend.LegendTitle == "미구축" && itemLegend.IsUseChecked)
            {
              // The outer states compare against quoted strings while the middle one uses a
              // numeric range.
              _cqlFilter += $"({_column} = '-1') OR ";
            }
            else if (itemLegend.LegendTitle == "진행중" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} >= 0 AND {_column} < 3) OR ";
            }
            else if (itemLegend.LegendTitle == "설치완료" && itemLegend.IsUseChecked)
            {
              _cqlFilter += $"({_column} = '3') OR ";
            }
          }
        }

        // Trims the trailing " OR " (four characters). Example: with 20mm미만 and 기타 checked the
        // result is "&cql_filter=(MET_GUCD > 0 AND MET_GUCD < 20) OR (MET_GUCD = 0)".
        if (_cqlFilter.Length > 0)
        {
          // The leading "&cql_filter=" makes the result a query-string fragment appended to the
          // WMS request.
          _cqlFilter = "&cql_filter=" + _cqlFilter.Substring(0, _cqlFilter.Length - 4);
        }
        else
        {
          // With nothing checked, CQL INCLUDE is sent, which applies no filtering, so every
          // feature is shown again.
          _cqlFilter = "&cql_filter=INCLUDE";
        }
        // The whole data layer list goes with the filter, so the map redraws whichever data layer
        // is currently checked.
        MapVM.DataLayerUpdate(DataLayerList, _cqlFilter, false);
      }
      catch (Exception ex)
      {
        LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
      }
    }
    #endregion

    #region 지도 유형 
    private bool CanChangeMapType(object obj)
    {
      return true;
    }

    /// <summary>
    /// Applies a 2D base map type chosen from the map type context menu; any parameter that is not
    /// a MapType is ignored.
    /// </summary>
    public void OnChangeMapType(object obj)
    {
      try
      {
        if (!CanChangeMapType(obj))
        {
          return;
        }
        LogUtil.AddLog($"지도 타입 변경: obj={obj}");

        IsBusy = true;

        // The pattern match also rejects null, so a command fired without a parameter does
        // nothing.
        if (obj is MapType selectType)
        {
          MapVM?.Map2DTypeChange(selectType);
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
    #endregion

    #region 레이어 속성 표시
    private bool CanGisLayerAttitudeViewClick(object obj)
    {
      return true;
    }

    /// <summary>
    /// Forwards the current IsUseGisLayerAttributeView value to the map, so the side panel flag and
    /// the map mode follow the same state.
    /// </summary>
    private async void OnGisLayerAttitudeViewClick(object obj)
    {
      try
      {
        if (!CanGisLayerAttitudeViewClick(obj))
        {
          return;
        }
        LogUtil.AddLog($"지도GisLayerAttitudeView: obj={obj}");

        MapVM?.LayerAttitudeViewModeChange(IsUseGisLayerAttributeView);
      }
      catch (Exception ex)
      {
        IsBusy = false;
        LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
        LogUtil.AddLog(LogStr, LogType.ERROR);
      }
    }
    #endregion

    #region 장치 표시 변경 시
    private bool CanDeviceVisibleStatusChange(object obj)
    {
      return true;
    }

    /// <summary>
    /// A NONE device type checks every list entry, any other device type leaves the list unchanged,
    /// and a non-enum parameter including null unchecks every entry; the parameter is then passed
    /// to the map as is.
    /// </summary>
    private async void OnDeviceVisibleStatusChange(object obj)
    {
      try
      {
        if (!CanDeviceVisibleStatusChange(obj))
        {
          return;
        }
        LogUtil.AddLog($"지도 DeviceVisibleStatusChange: obj={obj}");

        // Only the NONE value touches the list in this branch; specific types rely on the map call
        // below.
        if (obj is CODE__DEVICE_TYPE type)
        {
          if (type == CODE__DEVICE_TYPE.NONE)
          {
            DeviceTypeList.ForEach(c => { c.IsChecked = true; });
          }
        }
        else
        {
          // Reached for null or any non-enum value.
          DeviceTypeList.ForEach(c => { c.IsChecked = false; });
        }

        // The map receives the raw parameter, so it must handle both device types and other
        // objects.
        MapVM?.DeviceVisibleChange(obj);
      }
      catch (Exception ex)
      {
        IsBusy = false;
        LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
        LogUtil.AddLog(LogStr, LogType.ERROR);
      }
    }

    /// <summary>
    /// Runs after the user picks a pipe styling option: redraws first with the new PipeLayerType,
    /// then updates the pipe legend to match.
    /// </summary>
    public void OnPipeTypeChange(object obj)
    {
      try
      {
        // Reuses the layer check handler to recompute the pipe panel and call UpdateMap; a null
        // layer is fine because that handler never reads it.
        Layerinfo_CheckChanged(null);

        // PipeLayerType is read again here, so the legend follows the same priority order the
        // redraw used.
        SetPipeTypeOptionLegend(PipeLayerType);
      }
      catch (Exception ex)
      {
        IsBusy = false;
        LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
        LogUtil.AddLog(LogStr, LogType.ERROR);
      }
    }

    /// <summary>
    /// Resets all three legend flags first so each case only switches on what it needs, then sets
    /// five bucket labels or clears them.
    /// </summary>
    private void SetPipeTypeOptionLegend(GisPipeLayerType type)
    {
      try
      {
        IsUsePipeLineLegend = false;
        IsPipeCommonLegend = false;
        IsPipeTypeLegend = false;

        switch (type)
        {
          // BASE shows only the common legend, with no bucket labels.
          case GisPipeLayerType.BASE:
            IsPipeCommonLegend = true;
            PipeTypeOptionLabel1 = String.Empty;
            PipeTypeOptionLabel2 = String.Empty;
            PipeTypeOptionLabel3 = String.Empty;
            PipeTypeOptionLabel4 = String.Empty;
            PipeTypeOptionLabel5 = String.Empty;
            break;
          // Depth, diameter and install-year styles each show the line legend, the common legend
          // and five bucket labels.
          case GisPipeLayerType.DEP:
            IsUsePipeLineLegend = true;
            IsPipeCommonLegend = true;
            PipeTypeOptionLabel1 = "0.5m 이하";
            PipeTypeOptionLabel2 = "1m 이하";
            PipeTypeOptionLabel3 = "1.5m 이하";
            PipeTypeOptionLabel4 = "2m 이하";
            PipeTypeOptionLabel5 = "2m 초과";
            break;
          case GisPipeLayerType.DIP:
            IsUsePipeLineLegend = true;
            IsPipeCommonLegend = true;
            // Diameter labels run from largest to smallest, unlike the depth and year labels,
            // which run upward.
            PipeTypeOptionLabel1 = "500mm 초과";
            PipeTypeOptionLabel2 = "500mm 이하";
            PipeTypeOptionLabel3 = "200mm 이하";
            PipeTypeOptionLabel4 = "100mm 이하";
            PipeTypeOptionLabel5 = "50mm 이하";
            break;
          case GisPipeLayerType.YMD:
            IsUsePipeLineLegend = true;
            IsPipeCommonLegend = true;
            PipeTypeOptionLabel1 = "2000년도 이전";
            PipeTypeOptionLabel2 = "2000 ~ 2005년 이전";
            PipeTypeOptionLabel3 = "2005 ~ 2010년 이전";
            PipeTypeOptionLabel4 = "2010 ~ 2015년 이전";
            PipeTypeOptionLabel5 = "2015년도 이후";
            break;
          // TYPE shows the line legend with the type legend instead of the common one and no
          // bucket labels.
          case GisPipeLayerType.TYPE:
            IsUsePipeLineLegend = true;
            IsPipeTypeLegend = true;
            PipeTypeOptionLabel1 = String.Empty;
            PipeTypeOptionLabel2 = String.Empty;
            PipeTypeOptionLabel3 = String.Empty;
            PipeTypeOptionLabel4 = String.Empty;
            PipeTypeOptionLabel5 = String.Empty;
            break;
          // Any other value leaves all three legend flags off and clears the labels.
          default:
            PipeTypeOptionLabel1 = String.Empty;
            PipeTypeOptionLabel2 = String.Empty;
            PipeTypeOptionLabel3 = String.Empty;
            PipeTypeOptionLabel4 = String.Empty;
            PipeTypeOptionLabel5 = String.Empty;
            break;
        }
      }
      catch (Exception ex)
      {
        LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
        LogUtil.AddLog(LogStr, LogType.ERROR);
      }
    }

    /// <summary>
    /// Called by most panel handlers so opening any other panel turns off attribute display both on
    /// the map and in the side panel.
    /// </summary>
    private void LayerAttitudeViewOff()
    {
      MapVM?.LayerAttitudeViewModeChange(false);  // 지도창 레이어 속성보기 끄기
      IsUseGisLayerAttributeView = false;         // 우측 레이어 속성보기 끄기
    }
    #endregion

    #region 장치 리스트 초기화
    /// <summary>
    /// Builds the two device types shown in the device panel, both starting unchecked.
    /// </summary>
    private void DeviceListInit()
    {
      try
      {
        DeviceTypeList = new ObservableCollection<DeviceTypeInfo>();
        // The as cast gives a null image instead of throwing if the resource is not a BitmapImage.
        var _item = new DeviceTypeInfo
        {
          DeviceType = CODE__DEVICE_TYPE.유량계,
          MarkerImage = _resourceDictionary["DeviceFlowMarkerImage"] as BitmapImage,
          IsChecked = false,
        };

        DeviceTypeList.Add(_item);

        _item = new DeviceTypeInfo
        {
          DeviceType = CODE__DEVICE_TYPE.수압계,
          MarkerImage = _resourceDictionary["DevicePressMarkerImage"] as BitmapImage,
          IsChecked = false,
        };

        DeviceTypeList.Add(_item);
      }
      catch (Exception ex)
      {
        LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
        LogUtil.AddLog(LogStr, LogType.ERROR);
      }
    }
    #endregion

    #region 장치 정보 변환
    /// <summary>
    /// Copies a device DTO into the map's DeviceInfo field by field; the same object is returned on
    /// success and after a logged failure.
    /// </summary>
    private DeviceInfo DeviceInfoConvert(DeviceInfoDtoViewModel self)
    {
      var _item = new DeviceInfo();
      try
      {
        _item.BlockId = self.BlockId;
        _item.DeviceId = self.DeviceId;
        _item.DeviceName = self.DeviceName;
        _item.DeviceType = self.DeviceType;
        _item.DeviceSerialNo = self.DeviceSerialNo;
        _item.DeviceSpec = self.DeviceSpec;
        _item.DeviceOperGrp = self.DeviceOperGrp;
        _item.LocX1 = self.LocX1;
        _item.LocY1 = self.LocY1;
        _item.LocX2 = self.LocX2;
        _item.LocY2 = self.LocY2;
        _item.GisX = self.GisX;
        _item.GisY = self.GisY;

        // Coordinates are copied as they are; zero checks, as used for customer markers, are not
        // applied here.
        return _item;
      }
      catch (Exception ex)
      {
        LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
        LogUtil.AddLog(LogStr, LogType.ERROR);
        // On an exception the caller still gets a DeviceInfo, with only the fields copied before
        // the failure filled.
        return _item;
      }
    }
    #endregion
    #endregion
  }
  #endregion
}
