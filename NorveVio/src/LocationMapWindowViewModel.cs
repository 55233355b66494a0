/*
 * Drives a dialog that shows one Suyongga record on a map, with panels of GIS layers and theme
 * layers the user can switch on. The constructor builds everything in a fixed order: the map view
 * model first, then the layer list from MainVM filtered to ATT-mapped entries, then a fixed list
 * of 33 theme WMS layers. LoadAsync then takes a LocationMapQueryParameterDtoViewModel, marks its
 * first entry on the map and builds a one-line summary text. Layer check changes and pipe-type
 * changes both pass through Layerinfo_CheckChanged, which sends the whole LayerList and the
 * resolved PipeLayerType to MapVM.UpdateMap. Panel, legend and busy flags are plain bound
 * properties that the command handlers switch.
 */
using LanvoRix;
using FensaTia;
using EldaVio;
using AlraVio;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Web.WebView2.Wpf;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace NorveVio
{
    /// <summary>
    /// A dialog view model whose map state is built in the constructor, before any LoadAsync call,
    /// so the lists and MapVM already exist when the view binds and when a load parameter arrives.
    /// </summary>
    public class LocationMapWindowViewModel : DialogViewModel
    {
        /// <summary>
        /// Taken from the ViewModelMain singleton in the constructor. It supplies the layer and
        /// attribute model lists, the customer site used for the map and number formatting, and the
        /// GeoServer address and port.
        /// </summary>
        public ViewModelMain MainVM { get; init; }
        /// <summary>
        /// Copied from MainVM.AppConfig at construction, so it refers to whatever user info object
        /// the config held at that moment.
        /// </summary>
        public UserItemInfo UserInfo { get; set; }

        /// <summary>
        /// Built once per instance at field initialisation from a component resource in the DorleZo
        /// assembly. LayerMarkerImage looks marker images up in it by key and casts each hit to
        /// BitmapImage.
        /// </summary>
        ResourceDictionary _resourceDictionary = new ResourceDictionary() { Source = new Uri("pack://application:,,,/DorleZo;component/Themes/CommonResources.xaml", UriKind.RelativeOrAbsolute) };


        /// <summary>
        /// The parent view model is optional and passed straight to the base. InitMapVM must run
        /// before LayerInit, because the layer handlers wired there send updates to MapVM.
        /// </summary>
        public LocationMapWindowViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "위치지도 VM";
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;
            TitleText = "위치지도(수용가)";

            // LayerInit contains no await, so although it is async void it runs to the end before
            // ThemeMapInit starts.
            InitMapVM();
            LayerInit();
            ThemeMapInit();
        }


        /// <summary>
        /// Set once by InitMapVM during construction; the setter raises change notification so a
        /// view that bound earlier picks up the new instance.
        /// </summary>
        QuarelixLocationMapViewModel _mapVM;
        public QuarelixLocationMapViewModel MapVM
        {
            get => _mapVM;
            set => SetProperty(ref _mapVM, value);
        }


        /// <summary>
        /// Filled by LoadAsync as "formatted number/name/address" for the selected record; it stays
        /// null when no record was selected.
        /// </summary>
        string _suyonggaInfoText;
        public string SuyonggaInfoText
        {
            get => _suyonggaInfoText;
            set => SetProperty(ref _suyonggaInfoText, value);
        }


        #region MapControl
        /// <summary>
        /// The first entry of the load parameter's list, or null when that list is empty.
        /// </summary>
        SuyonggaTotalInfoDtoViewModel _selectedSuyongga;
        public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
        {
            get => _selectedSuyongga;
            set => SetProperty(ref _selectedSuyongga, value);
        }

        /// <summary>
        /// Filled by ThemeMapInit with 33 entries in a fixed order. OnThemeMapItemToggle hands a
        /// copy of it to MapVM together with the toggled entry.
        /// </summary>
        private ObservableCollection<ThemeLayerInfo> _themeLayerInfoList = new ObservableCollection<ThemeLayerInfo>();
        public ObservableCollection<ThemeLayerInfo> ThemeLayerInfoList
        {
            get => _themeLayerInfoList;
            set => SetProperty(ref _themeLayerInfoList, value);
        }


        /// <summary>
        /// Holds only layers whose MappingType is ATT. Each entry has its CheckChanged event wired
        /// to Layerinfo_CheckChanged before it is added.
        /// </summary>
        private ObservableCollection<LayerInfo> _layerList = new ObservableCollection<LayerInfo>();
        public ObservableCollection<LayerInfo> LayerList
        {
            get => _layerList;
            set => SetProperty(ref _layerList, value);
        }


        /// <summary>
        /// Whether the layer panel is open. The two panel click handlers flip it, and which of them
        /// closes it depends on IsCheckedLayer and IsCheckedThemaMap.
        /// </summary>
        bool _isUseLayerView;
        public bool IsUseLayerView
        {
            get => _isUseLayerView;
            set => SetProperty(ref _isUseLayerView, value);
        }

        /// <summary>
        /// Starts true. The click handlers in this class only ever set it to true, so it can only
        /// become false through a binding.
        /// </summary>
        bool _isCheckedLayer = true;
        public bool IsCheckedLayer
        {
            get { return _isCheckedLayer; }
            set
            {
                SetProperty(ref _isCheckedLayer, value);
            }
        }



        /// <summary>
        /// Starts false. OnThemaLayerViewClick sets it to true when it opens the panel or switches
        /// to it.
        /// </summary>
        bool _isCheckedThemaMap;
        public bool IsCheckedThemaMap
        {
            get { return _isCheckedThemaMap; }
            set
            {
                SetProperty(ref _isCheckedThemaMap, value);
            }
        }

        /// <summary>
        /// Read by OnGisLayerAttitudeViewClick and forwarded to MapVM. LayerAttitudeViewOff forces
        /// it back to false.
        /// </summary>
        bool _isUseGisLayerAttributeView;
        public bool IsUseGisLayerAttributeView
        {
            get => _isUseGisLayerAttributeView;
            set => SetProperty(ref _isUseGisLayerAttributeView, value);
        }


        /// <summary>
        /// Has no backing field; it recounts LayerList on every read. Layerinfo_CheckChanged raises
        /// change notification for it by name, so bindings refresh. Example: 6 layers with 2
        /// checked read as 2, and an IsChecked that is not true is not counted.
        /// </summary>
        public int ActiveLayerCount
        {
            get { return LayerList.Where(c => c.IsChecked == true).Count(); }
        }



        /// <summary>
        /// Shown only while at least one pipe-line or pipe-supply-line layer is checked;
        /// Layerinfo_CheckChanged keeps it in sync.
        /// </summary>
        bool _isUsePipeTypeSelectPanelView;
        public bool IsUsePipeTypeSelectPanelView
        {
            get => _isUsePipeTypeSelectPanelView;
            set => SetProperty(ref _isUsePipeTypeSelectPanelView, value);
        }

        /// <summary>
        /// The first of five pipe-type flags. Their setters do not clear one another, so more than
        /// one can be true at a time, and PipeLayerType decides which one wins. This one starts
        /// true.
        /// </summary>
        bool _isPipeBaseChecked = true;
        public bool IsPipeBaseChecked
        {
            get => _isPipeBaseChecked;
            set => SetProperty(ref _isPipeBaseChecked, value);
        }

        bool _isPipeDipChecked;
        public bool IsPipeDipChecked
        {
            get => _isPipeDipChecked;
            set => SetProperty(ref _isPipeDipChecked, value);
        }

        bool _isPipeYMDChecked;
        public bool IsPipeYMDChecked
        {
            get => _isPipeYMDChecked;
            set => SetProperty(ref _isPipeYMDChecked, value);
        }

        bool _isPipeDepChecked;
        public bool IsPipeDepChecked
        {
            get => _isPipeDepChecked;
            set => SetProperty(ref _isPipeDepChecked, value);
        }

        bool _isPipeTypeChecked;
        public bool IsPipeTypeChecked
        {
            get => _isPipeTypeChecked;
            set => SetProperty(ref _isPipeTypeChecked, value);
        }


        /// <summary>
        /// Returns the first true flag in the order BASE, DIP, YMD, DEP, TYPE, and BASE when none
        /// is true. Example: base false, DIP false, YMD true, DEP true gives YMD. Because BASE is
        /// checked first and starts true, the other flags take effect only once IsPipeBaseChecked
        /// has been cleared.
        /// </summary>
        public GisPipeLayerType PipeLayerType
        {
            get
            {
                if (IsPipeBaseChecked)
                {
                    return GisPipeLayerType.BASE;
                }
                else if (IsPipeDipChecked)
                {
                    return GisPipeLayerType.DIP;
                }
                else if (IsPipeYMDChecked)
                {
                    return GisPipeLayerType.YMD;
                }
                else if (IsPipeDepChecked)
                {
                    return GisPipeLayerType.DEP;
                }
                else if (IsPipeTypeChecked)
                {
                    return GisPipeLayerType.TYPE;
                }

                return GisPipeLayerType.BASE;
            }
        }


        /// <summary>
        /// Together with IsPipeCommonLegend and IsPipeTypeLegend, this legend flag is reset and set
        /// only by SetPipeTypeOptionLegend.
        /// </summary>
        bool _isUsePipeLineLegend;
        public bool IsUsePipeLineLegend
        {
            get => _isUsePipeLineLegend;
            set => SetProperty(ref _isUsePipeLineLegend, value);
        }

        bool _isPipeCommonLegend;
        public bool IsPipeCommonLegend
        {
            get => _isPipeCommonLegend;
            set => SetProperty(ref _isPipeCommonLegend, value);
        }

        bool _isPipeTypeLegend;
        public bool IsPipeTypeLegend
        {
            get => _isPipeTypeLegend;
            set => SetProperty(ref _isPipeTypeLegend, value);
        }

        /// <summary>
        /// The five legend labels are filled as a set by SetPipeTypeOptionLegend: five texts for
        /// DEP, DIP and YMD, and empty strings for every other type.
        /// </summary>
        string _pipeTypeOptionLabel1;
        public string PipeTypeOptionLabel1
        {
            get => _pipeTypeOptionLabel1;
            set => SetProperty(ref _pipeTypeOptionLabel1, value);
        }

        string _pipeTypeOptionLabel2;
        public string PipeTypeOptionLabel2
        {
            get => _pipeTypeOptionLabel2;
            set => SetProperty(ref _pipeTypeOptionLabel2, value);
        }

        string _pipeTypeOptionLabel3;
        public string PipeTypeOptionLabel3
        {
            get => _pipeTypeOptionLabel3;
            set => SetProperty(ref _pipeTypeOptionLabel3, value);
        }

        string _pipeTypeOptionLabel4;
        public string PipeTypeOptionLabel4
        {
            get => _pipeTypeOptionLabel4;
            set => SetProperty(ref _pipeTypeOptionLabel4, value);
        }

        string _pipeTypeOptionLabel5;
        public string PipeTypeOptionLabel5
        {
            get => _pipeTypeOptionLabel5;
            set => SetProperty(ref _pipeTypeOptionLabel5, value);
        }



        /// <summary>
        /// Each command below is created on the first read of its property through ??=, so later
        /// reads return the same RelayCommand instance.
        /// </summary>
        RelayCommand<Object> _layerViewClickCommand;
        public ICommand LayerViewClickCommand
        {
            get
            {
                // Pairs the handler with a CanExecute that always returns true, so the button is
                // never disabled by this command.
                return _layerViewClickCommand ??= new RelayCommand<Object>(OnLayerViewClick, CanLayerViewClick);
            }
        }



        RelayCommand<Object> _themaLayerViewClickCommand;
        public ICommand ThemaLayerViewClickCommand
        {
            get
            {
                // Same lazy pattern; the handler also turns the attribute view off after it
                // changes the panel state.
                return _themaLayerViewClickCommand ??= new RelayCommand<Object>(OnThemaLayerViewClick, CanThemaLayerViewClick);
            }
        }




        RelayCommand<Object> _themeMapItemToggleCommand;
        public ICommand ThemeMapItemToggleCommand
        {
            get
            {
                // Same lazy pattern; the command parameter is expected to be the ThemeLayerInfo
                // being toggled.
                return _themeMapItemToggleCommand ??= new RelayCommand<Object>(OnThemeMapItemToggle, CanThemeMapItemToggle);
            }
        }





        RelayCommand<Object> _changeMapTypeCommand;
        public ICommand ChangeMapTypeCommand
        {
            get
            {
                // Same lazy pattern; the command parameter is expected to be a MapType value.
                return _changeMapTypeCommand ??= new RelayCommand<Object>(OnChangeMapType, CanChangeMapType);
            }
        }




        RelayCommand<Object> _gisLayerAttitudeViewClickCommand;
        public ICommand GisLayerAttitudeViewClickCommand
        {
            get
            {
                // Same lazy pattern; the handler forwards the current IsUseGisLayerAttributeView
                // value to MapVM.
                return _gisLayerAttitudeViewClickCommand ??= new RelayCommand<Object>(OnGisLayerAttitudeViewClick, CanGisLayerAttitudeViewClick);
            }
        }




        RelayCommand<Object> _pipeTypeChangeCommand;
        public ICommand PipeTypeChangeCommand
        {
            get
            {
                // Created without a CanExecute delegate, so it can always execute.
                return _pipeTypeChangeCommand ??= new RelayCommand<Object>(OnPipeTypeChange);
            }
        }




        /// <summary>
        /// Always true; OnLayerViewClick checks it again itself so that a direct call goes through
        /// the same gate.
        /// </summary>
        private bool CanLayerViewClick(object obj)
        {
            return true;
        }

        /// <summary>
        /// Three cases follow. Panel closed: open it with the layer side chosen. Panel open with
        /// the layer side chosen: close it. Panel open on the other side: switch to the layer side
        /// and keep it open. Example: two clicks from the closed state give open then closed.
        /// </summary>
        private void OnLayerViewClick(object obj)
        {
            try
            {
                if (!CanLayerViewClick(obj)) { return; }

                LogUtil.AddLog($"LayerView obj={obj}");


                if (IsUseLayerView)
                {
                    if (IsCheckedLayer == true)
                    {
                        IsUseLayerView = !IsUseLayerView;
                    }
                    else
                    { IsCheckedLayer = true; }
                }
                else
                {
                    IsUseLayerView = !IsUseLayerView;
                    IsCheckedLayer = true;
                }
            }
            catch (Exception ex)
            {
                IsBusy = false;
                LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";

                LogUtil.AddLog(LogStr);
            }
        }

        private bool CanThemaLayerViewClick(object obj)
        {
            return true;
        }

        /// <summary>
        /// Mirrors OnLayerViewClick with IsCheckedThemaMap in place of IsCheckedLayer: it opens,
        /// switches to, or closes the panel on the theme side.
        /// </summary>
        private void OnThemaLayerViewClick(object obj)
        {
            try
            {
                if (!CanThemaLayerViewClick(obj)) { return; }

                LogUtil.AddLog($"ThemaLayer obj={obj}");


                if (IsUseLayerView)
                {
                    if (IsCheckedThemaMap == true)
                    {
                        IsUseLayerView = !IsUseLayerView;
                    }
                    else
                    { IsCheckedThemaMap = true; }
                }
                else
                {
                    IsUseLayerView = !IsUseLayerView;
                    IsCheckedThemaMap = true;
                }



                // Runs after every non-failing click, whether the panel just opened, switched or
                // closed, so attribute view mode is turned off each time.
                LayerAttitudeViewOff();
            }
            catch (Exception ex)
            {
                IsBusy = false;
                LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";

                LogUtil.AddLog(LogStr);
            }
        }

        /// <summary>
        /// Projects MainVM's attribute models into GisLayerAttMapInfo, casting IfType to
        /// GisAttIfType. The Select is lazy: items are built only when QuarelixLocationMapViewModel
        /// or later code enumerates the sequence, and each enumeration rebuilds them from the
        /// source list.
        /// </summary>
        void InitMapVM()
        {
            var AttMapInfoviewmodellist = MainVM.GisLayerAttitudeModelInfoList.Select(c => new GisLayerAttMapInfo()
            {
                IfType = (GisAttIfType)c.IfType,
                Domain = c.Domain,
                DomainDesc = c.DomainDesc,
                Item = c.Item,
                ItemDesc = c.ItemDesc,
                RefIf = c.RefIf,
            });

            // The map is built with this dialog as owner and with the customer site. InitiaizeVM
            // runs before the GeoServer address and port are assigned, so those two values are not
            // yet set while it runs.
            MapVM = new QuarelixLocationMapViewModel(this, AttMapInfoviewmodellist, MainVM.CustomerSite);
            MapVM.InitiaizeVM("InitMapVM");
            MapVM.GeoServerAddress = MainVM.CustomerInfoVM.GeoServerUrl;
            MapVM.GeoServerPort = MainVM.CustomerInfoVM.GeoServerPort;
        }
        #endregion

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// The base load runs first. Only a LocationMapQueryParameterDtoViewModel argument is
        /// processed; anything else, including null, puts a message in LogStr. The rest needs
        /// MapVM, which the constructor has already created.
        /// </summary>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            if (loadParam is LocationMapQueryParameterDtoViewModel param)
            {
                if (MapVM is not null)
                {
                    // With an empty list the selection is null, and the marker call below also
                    // receives null, because FirstOrDefault over the converted sequence finds
                    // nothing.
                    SelectedSuyongga = param.SuyonggaTotalInfoList.FirstOrDefault();

                    MapVM.AddSuyonggaMarker(param.SuyonggaTotalInfoList.Select(c => c.ToQuarelixBasicType()).FirstOrDefault(), false);

                    if (SelectedSuyongga is not null)
                    {
                        var suyonggainfoText = string.Empty;
                        string suyaddr1 = string.Empty;

                        string subsuyaddr = SelectedSuyongga.SuyonggaInfo.SuyAddrDetail;
                        // A detail of "-" or an empty value is treated as no detail, so it never
                        // shows up in the text.
                        subsuyaddr = string.IsNullOrEmpty(subsuyaddr) || subsuyaddr == "-" ? string.Empty : subsuyaddr;

                        // When SuyAddr1 has content the result is "Addr1 detail (Addr2)";
                        // otherwise it is "Addr2 detail". Example: Addr1 "A", detail "-", Addr2
                        // "B" gives "A  (B)", with the two spaces that the blank detail leaves.
                        if (UtilExtensions.IsNullOrEmpty(SelectedSuyongga.SuyonggaInfo.SuyAddr1) == false)
                        {
                            suyaddr1 = $"{SelectedSuyongga.SuyonggaInfo.SuyAddr1} {subsuyaddr} ({SelectedSuyongga.SuyonggaInfo.SuyAddr2})";
                        }
                        else
                        {
                            suyaddr1 = SelectedSuyongga.SuyonggaInfo.SuyAddr2 + " " + subsuyaddr;
                        }

                        // Joins the site-formatted SuyPkFull, SuyName and the address with "/"
                        // into the text the dialog shows.
                        suyonggainfoText = $"{Util.FormatBySuyonggaNumber(SelectedSuyongga.SuyonggaInfo.SuyPkFull, MainVM.CustomerSite)}/{SelectedSuyongga.SuyonggaInfo.SuyName}/{suyaddr1}";

                        SuyonggaInfoText = suyonggainfoText;
                    }
                }
            }
            else
            {
                LogStr = $"loadParam is Null or Type Mismatch! loadParam={loadParam}";
            }

            // LogStr is not cleared in this method, so whatever it holds at this point, including
            // the type mismatch message above, is logged and shown in an alert over Overlay.
            if (string.IsNullOrWhiteSpace(LogStr) == false)
            {
                LogUtil.AddLog(LogStr);

                DialogManager.Alert(Overlay, LogStr);
            }
        }

        public override void Init([CallerMemberName] string caller = "")
        {

        }


        /// <summary>
        /// A null argument falls back to the stored LoadParam, so a plain reload repeats the last
        /// load request.
        /// </summary>
        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(loadParam ?? LoadParam, caller);
        }

        /// <summary>
        /// The base runs first, and then this dialog's messaging service is set to the
        /// MessagingManager singleton.
        /// </summary>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            MessagingService = MessagingManager.Instance;
        }

        public override void Destroyed()
        {
            base.Destroyed();
        }


        #region Method
        /// <summary>
        /// Builds LayerList from MainVM.GisLayerModelInfoList, keeping only ATT-mapped entries and
        /// copying their keys, names and shape type. An exception stops the loop: layers added so
        /// far stay, and later ones are skipped.
        /// </summary>
        async void LayerInit()
        {
            try
            {
                foreach (var layerlist in MainVM.GisLayerModelInfoList)
                {
                    if (layerlist.MappingType == GisMappingType.ATT)
                    {
                        LayerInfo layer = new LayerInfo();
                        layer.BaseAttKey = layerlist.BaseAttKey;
                        layer.BaseLayerKey = layerlist.BaseLayerKey;
                        layer.TargetLayerName = layerlist.TargetLayerName;
                        layer.TargetAttName = layerlist.TargetAttName;
                        layer.DisplayName = layerlist.DisplayName;
                        layer.ShapeType = layerlist.ShapeType;
                        // Wired before the layer is added, so any later check change on it reaches
                        // Layerinfo_CheckChanged.
                        layer.CheckChanged += Layerinfo_CheckChanged;


                        // LayerMarkerImage returns null when the key is not a GisBaseLayerKey
                        // name, so LayerMarker can be null.
                        layer.LayerMarker = LayerMarkerImage(layer.BaseLayerKey);

                        LayerList.Add(layer);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }

        /// <summary>
        /// The layer argument is not read, because the method works from the whole LayerList; that
        /// is why OnPipeTypeChange can pass null. It refreshes ActiveLayerCount, syncs the
        /// pipe-type panel, and then redraws the map with all layers and the resolved pipe type.
        /// </summary>
        private void Layerinfo_CheckChanged(LayerInfo layer)
        {
            try
            {
                OnPropertyChanged("ActiveLayerCount");

                // Counts checked layers whose BaseLayerKey string equals the enum name of
                // PIPE_LINE or PIPE_SUPPLY_LINE. Example: pipe line checked and supply line
                // unchecked gives 1, so the panel is shown.
                var checkIs = LayerList.ToList().Where(c => c.BaseLayerKey == GisBaseLayerKey.MAP__PIPE_LINE.ToString() || c.BaseLayerKey == GisBaseLayerKey.MAP__PIPE_SUPPLY_LINE.ToString() ).Where(c => c.IsChecked == true).Count();

                if (checkIs > 0)
                {
                    IsUsePipeTypeSelectPanelView = true;
                }
                else
                {
                    IsUsePipeTypeSelectPanelView = false;
                    // Setting the base flag makes PipeLayerType return BASE whatever the other
                    // flags hold, because BASE is tested first. The other flags are left as they
                    // were.
                    IsPipeBaseChecked = true;
                }

                // This runs after the flags are synced, so the map receives BASE when no pipe
                // layer is checked.
                MapVM?.UpdateMap(LayerList, PipeLayerType);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }

        /// <summary>
        /// Builds the 33 theme layers in a fixed order. Each entry carries a display Name, a WMS
        /// layer name, 2D and 3D style names, a zoom range with min no greater than max, and a
        /// Remark. Each entry also gets the same CheckChanged handler. An exception stops the
        /// build, and later entries are not added.
        /// </summary>
        void ThemeMapInit()
        {
            try
            {
                // The widest zoom range in the list, 9 to 19.
                ThemeLayerInfo THeme1 = new ThemeLayerInfo();
                THeme1.Name = "도로";
                THeme1.WmsName = "lt_l_moctlink";
                THeme1.StyleName = "lt_l_moctlink_color";
                THeme1.Style3DName = "lt_l_moctlink_3d";
                THeme1.WmsMaxZoomLevel = 19;
                THeme1.WmsMinZoomLevel = 9;
                THeme1.Remark = "도로명";
                THeme1.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(THeme1);

                // The two cadastral entries share a Remark but start at different zooms, 18 for
                // this one and 17 for the next, both up to 19.
                ThemeLayerInfo THeme2 = new ThemeLayerInfo();
                THeme2.Name = "지적도-부번";
                THeme2.WmsName = "lp_pa_cbnd_bubun";
                THeme2.StyleName = "lp_pa_cbnd_bubun";
                THeme2.Style3DName = "lp_pa_cbnd_bubun_line";
                THeme2.WmsMaxZoomLevel = 19;
                THeme2.WmsMinZoomLevel = 18;
                THeme2.Remark = "지적법에 의하여 1구역마다 지번을 붙이고, 그에 대한 지목·경계로 구분한다";
                THeme2.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(THeme2);

                ThemeLayerInfo THeme3 = new ThemeLayerInfo();
                THeme3.Name = "지적도-본번";
                THeme3.WmsName = "lp_pa_cbnd_bonbun";
                THeme3.StyleName = "lp_pa_cbnd_bonbun";
                THeme3.Style3DName = "lp_pa_cbnd_bonbun_line";
                THeme3.WmsMaxZoomLevel = 19;
                THeme3.WmsMinZoomLevel = 17;
                THeme3.Remark = "지적법에 의하여 1구역마다 지번을 붙이고, 그에 대한 지목·경계로 구분한다";
                THeme3.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(THeme3);

                // Unlike its neighbours, this entry stops at zoom 16, with a range of 10 to 16.
                ThemeLayerInfo THeme4 = new ThemeLayerInfo();
                THeme4.Name = "사업지구경계도";
                THeme4.WmsName = "lt_c_lhzone";
                THeme4.StyleName = "lt_c_lhzone";
                THeme4.Style3DName = "lt_c_lhzone";
                THeme4.WmsMaxZoomLevel = 16;
                THeme4.WmsMinZoomLevel = 10;
                THeme4.Remark = "도시지역과 그 주변지역에 안정적인 주택,택지의 공급위해 일정구역을 지정해 택지를 조성하는 곳";
                THeme4.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(THeme4);

                ThemeLayerInfo THeme5 = new ThemeLayerInfo();
                THeme5.Name = "도로명주소건물";
                THeme5.WmsName = "lt_c_spbd";
                THeme5.StyleName = "lt_c_spbd";
                THeme5.Style3DName = "lt_c_spbd_nl";
                THeme5.WmsMaxZoomLevel = 19;
                THeme5.WmsMinZoomLevel = 17;
                THeme5.Remark = "도로명과 건물번호에 의해 표기하는 주소 체계";
                THeme5.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(THeme5);

                ThemeLayerInfo THeme6 = new ThemeLayerInfo();
                THeme6.Name = "도로명주소도로";
                THeme6.WmsName = "lt_l_sprd";
                THeme6.StyleName = "lt_l_sprd";
                THeme6.Style3DName = "lt_l_sprd_l";
                THeme6.WmsMaxZoomLevel = 19;
                THeme6.WmsMinZoomLevel = 17;
                THeme6.Remark = "도로명과 건물번호에 의해 표기하는 주소 체계";
                THeme6.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(THeme6);

                // This entry and the next three share the zoom range 10 to 15, and each uses a 3D
                // style name that ends in _3d.
                ThemeLayerInfo THeme7 = new ThemeLayerInfo();
                THeme7.Name = "광역시도";
                THeme7.WmsName = "lt_c_adsido";
                THeme7.StyleName = "lt_c_adsido";
                THeme7.Style3DName = "lt_c_adsido_3d";
                THeme7.WmsMaxZoomLevel = 15;
                THeme7.WmsMinZoomLevel = 10;
                THeme7.Remark = "특광역시 단위로 구획된 경계도";
                THeme7.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(THeme7);

                ThemeLayerInfo THeme8 = new ThemeLayerInfo();
                THeme8.Name = "시군구";
                THeme8.WmsName = "lt_c_adsigg";
                THeme8.StyleName = "lt_c_adsigg";
                THeme8.Style3DName = "lt_c_adsigg_3d";
                THeme8.WmsMaxZoomLevel = 15;
                THeme8.WmsMinZoomLevel = 10;
                THeme8.Remark = "시군구 단위로 구획된 경계도";
                THeme8.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(THeme8);

                ThemeLayerInfo THeme9 = new ThemeLayerInfo();
                THeme9.Name = "읍면동";
                THeme9.WmsName = "lt_c_ademd";
                THeme9.StyleName = "lt_c_ademd";
                THeme9.Style3DName = "lt_c_ademd_3d";
                THeme9.WmsMaxZoomLevel = 15;
                THeme9.WmsMinZoomLevel = 10;
                THeme9.Remark = "읍면동 단위로 구획된 경계도";
                THeme9.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(THeme9);

                ThemeLayerInfo THeme10 = new ThemeLayerInfo();
                THeme10.Name = "리";
                THeme10.WmsName = "lt_c_adri";
                THeme10.StyleName = "lt_c_adri";
                THeme10.Style3DName = "lt_c_adri_3d";
                THeme10.WmsMaxZoomLevel = 15;
                THeme10.WmsMinZoomLevel = 10;
                THeme10.Remark = "리 단위로 구획된 경계도";
                THeme10.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(THeme10);

                // From here to the river network entry, each has the zoom range 13 to 16.
                ThemeLayerInfo THeme11 = new ThemeLayerInfo();
                THeme11.Name = "대권역";
                THeme11.WmsName = "lt_c_wkmbbsn";
                THeme11.StyleName = "lt_c_wkmbbsn";
                THeme11.Style3DName = "lt_c_wkmbbsn_3d";
                THeme11.WmsMaxZoomLevel = 16;
                THeme11.WmsMinZoomLevel = 13;
                THeme11.Remark = "5대강 권역과 해안 지역, 제주도를 구분하여 기준을 설정";
                THeme11.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(THeme11);

                ThemeLayerInfo THeme12 = new ThemeLayerInfo();
                THeme12.Name = "중권역";
                THeme12.WmsName = "lt_c_wkmmbsn";
                THeme12.StyleName = "lt_c_wkmmbsn";
                THeme12.Style3DName = "lt_c_wkmmbsn_3d";
                THeme12.WmsMaxZoomLevel = 16;
                THeme12.WmsMinZoomLevel = 13;
                THeme12.Remark = "국내 물관련 기관간 자료를 공동으로 활용하기 위한 기준 공통유역";
                THeme12.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(THeme12);

                ThemeLayerInfo THeme13 = new ThemeLayerInfo();
                THeme13.Name = "표준권역";
                THeme13.WmsName = "lt_c_wkmsbsn";
                THeme13.StyleName = "lt_c_wkmsbsn";
                THeme13.Style3DName = "lt_c_wkmsbsn_3d";
                THeme13.WmsMaxZoomLevel = 16;
                THeme13.WmsMinZoomLevel = 13;
                THeme13.Remark = "국가,지방하천의 합류점과, 주요 댐, 수위표지점 등을 고려하여 유역을 분할";
                THeme13.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(THeme13);

                ThemeLayerInfo THeme14 = new ThemeLayerInfo();
                THeme14.Name = "하천망";
                THeme14.WmsName = "lt_c_wkmstrm";
                THeme14.StyleName = "lt_c_wkmstrm";
                THeme14.Style3DName = "lt_c_wkmstrm_3d";
                THeme14.WmsMaxZoomLevel = 16;
                THeme14.WmsMinZoomLevel = 13;
                THeme14.Remark = "하천법상의 하천경계";
                THeme14.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(THeme14);

                // This and the following point entries, up to the sewer group, have the zoom range
                // 12 to 16, and each uses one name for WMS, 2D style and 3D style.
                ThemeLayerInfo THeme15 = new ThemeLayerInfo();
                THeme15.Name = "수질측정망도시관류지점";
                THeme15.WmsName = "lt_p_weissitemf";
                THeme15.StyleName = "lt_p_weissitemf";
                THeme15.Style3DName = "lt_p_weissitemf";
                THeme15.WmsMaxZoomLevel = 16;
                THeme15.WmsMinZoomLevel = 12;
                THeme15.Remark = "수질측정망도시관류지점";
                THeme15.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(THeme15);

                ThemeLayerInfo THeme16 = new ThemeLayerInfo();
                THeme16.Name = "수질측정망공단배수지점";
                THeme16.WmsName = "lt_p_weissiteme";
                THeme16.StyleName = "lt_p_weissiteme";
                THeme16.Style3DName = "lt_p_weissiteme";
                THeme16.WmsMaxZoomLevel = 16;
                THeme16.WmsMinZoomLevel = 12;
                THeme16.Remark = "수질측정망공단배수지점";
                THeme16.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(THeme16);

                ThemeLayerInfo THeme17 = new ThemeLayerInfo();
                THeme17.Name = "수질측정망하천수지점";
                THeme17.WmsName = "lt_p_weissitema";
                THeme17.StyleName = "lt_p_weissitema";
                THeme17.Style3DName = "lt_p_weissitema";
                THeme17.WmsMaxZoomLevel = 16;
                THeme17.WmsMinZoomLevel = 12;
                THeme17.Remark = "수질측정망도시관류지점";
                THeme17.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(THeme17);

                ThemeLayerInfo THeme18 = new ThemeLayerInfo();
                THeme18.Name = "수질측정망호소수지점";
                THeme18.WmsName = "lt_p_weissitemb";
                THeme18.StyleName = "lt_p_weissitemb";
                THeme18.Style3DName = "lt_p_weissitemb";
                THeme18.WmsMaxZoomLevel = 16;
                THeme18.WmsMinZoomLevel = 12;
                THeme18.Remark = "수질측정망하천수지점";
                THeme18.CheckChanged += ThemeLayerInfo_CheckChanged;

                ThemeLayerInfoList.Add(THeme18);

                ThemeLayerInfo THeme19 = new ThemeLayerInfo();
                THeme19.Name = "하수종말처리시설";
                THeme19.WmsName = "lt_p_weisplafacw";
                THeme19.StyleName = "lt_p_weisplafacw";
                THeme19.Style3DName = "lt_p_weisplafacw";
                THeme19.WmsMaxZoomLevel = 16;
                THeme19.WmsMinZoomLevel = 12;
                THeme19.Remark = "하수종말처리시설";
                THeme19.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(THeme19);

                ThemeLayerInfo THeme20 = new ThemeLayerInfo();
                THeme20.Name = "상수원보호";
                THeme20.WmsName = "lt_c_um710";
                THeme20.StyleName = "lt_c_um710";
                THeme20.Style3DName = "lt_c_um710";
                THeme20.WmsMaxZoomLevel = 16;
                THeme20.WmsMinZoomLevel = 12;
                THeme20.Remark = "수도법에 근거해 상수원의 확보와 수질보전을 위하여 필요가 인정되는 지역";
                THeme20.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(THeme20);

                ThemeLayerInfo THeme21 = new ThemeLayerInfo();
                THeme21.Name = "매립장침출수처리시설";
                THeme21.WmsName = "lt_p_weisplafacl";
                THeme21.StyleName = "lt_p_weisplafacl";
                THeme21.Style3DName = "lt_p_weisplafacl";
                THeme21.WmsMaxZoomLevel = 16;
                THeme21.WmsMinZoomLevel = 12;
                THeme21.Remark = "매립장침출수처리시설";
                THeme21.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(THeme21);

                ThemeLayerInfo THeme22 = new ThemeLayerInfo();
                THeme22.Name = "기타공동처리시설";
                THeme22.WmsName = "lt_p_weisplaface";
                THeme22.StyleName = "lt_p_weisplaface";
                THeme22.Style3DName = "lt_p_weisplaface";
                THeme22.WmsMaxZoomLevel = 16;
                THeme22.WmsMinZoomLevel = 12;
                THeme22.Remark = "기타공동처리시설";
                THeme22.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(THeme22);

                ThemeLayerInfo THeme23 = new ThemeLayerInfo();
                THeme23.Name = "농공단지처리시설";
                THeme23.WmsName = "lt_p_weisplafaca";
                THeme23.StyleName = "lt_p_weisplafaca";
                THeme23.Style3DName = "lt_p_weisplafaca";
                THeme23.WmsMaxZoomLevel = 16;
                THeme23.WmsMinZoomLevel = 12;
                THeme23.Remark = "농공단지처리시설";
                THeme23.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(THeme23);

                ThemeLayerInfo THeme24 = new ThemeLayerInfo();
                THeme24.Name = "마을하수도";
                THeme24.WmsName = "lt_p_weisplafacv";
                THeme24.StyleName = "lt_p_weisplafacv";
                THeme24.Style3DName = "lt_p_weisplafacv";
                THeme24.WmsMaxZoomLevel = 16;
                THeme24.WmsMinZoomLevel = 12;
                THeme24.Remark = "마을하수도";
                THeme24.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(THeme24);

                // The remaining entries all have the zoom range 13 to 16.
                ThemeLayerInfo THeme25 = new ThemeLayerInfo();
                THeme25.Name = "단층";
                THeme25.WmsName = "lt_l_gimsfault";
                THeme25.StyleName = "lt_l_gimsfault";
                THeme25.Style3DName = "lt_l_gimsfault";
                THeme25.WmsMaxZoomLevel = 16;
                THeme25.WmsMinZoomLevel = 13;
                THeme25.Remark = "외부의 힘을 받은 지각이 두 개의 조각으로 끊어져 어긋난 지질구조";
                THeme25.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(THeme25);

                ThemeLayerInfo THeme26 = new ThemeLayerInfo();
                THeme26.Name = "수문지질단위";
                THeme26.WmsName = "lt_c_gimshydro";
                THeme26.StyleName = "lt_c_gimshydro";
                THeme26.Style3DName = "lt_c_gimshydro";
                THeme26.WmsMaxZoomLevel = 16;
                THeme26.WmsMinZoomLevel = 13;
                THeme26.Remark = "충적층지하수와 암반지하수를 수문지질단위로 분류";
                THeme26.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(THeme26);

                ThemeLayerInfo THeme27 = new ThemeLayerInfo();
                THeme27.Name = "전기전도도";
                THeme27.WmsName = "lt_l_gimsec";
                THeme27.StyleName = "lt_l_gimsec";
                THeme27.Style3DName = "lt_l_gimsec";
                THeme27.WmsMaxZoomLevel = 16;
                THeme27.WmsMinZoomLevel = 13;
                THeme27.Remark = "전기가 통하기 쉬운 정도를 나타내는 값";
                THeme27.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(THeme27);

                ThemeLayerInfo THeme28 = new ThemeLayerInfo();
                THeme28.Name = "지질구조밀도";
                THeme28.WmsName = "lt_c_gimslinea";
                THeme28.StyleName = "lt_c_gimslinea";
                THeme28.Style3DName = "lt_c_gimslinea";
                THeme28.WmsMaxZoomLevel = 16;
                THeme28.WmsMinZoomLevel = 13;
                THeme28.Remark = "대상지역의 밀도분포특성을 고려하여 설정";
                THeme28.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(THeme28);

                ThemeLayerInfo THeme29 = new ThemeLayerInfo();
                THeme29.Name = "지질구조선";
                THeme29.WmsName = "lt_l_gimslinea";
                THeme29.StyleName = "lt_l_gimslinea";
                THeme29.Style3DName = "lt_l_gimslinea";
                THeme29.WmsMaxZoomLevel = 16;
                THeme29.WmsMinZoomLevel = 13;
                THeme29.Remark = "지층이나, 좁게는 기반암석, 더 좁게는 독립된 암체 등에 나타나는 선구조";
                THeme29.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(THeme29);

                ThemeLayerInfo THeme30 = new ThemeLayerInfo();
                THeme30.Name = "지하수등수심선";
                THeme30.WmsName = "lt_l_gimsdepth";
                THeme30.StyleName = "lt_l_gimsdepth";
                THeme30.Style3DName = "lt_l_gimsdepth";
                THeme30.WmsMaxZoomLevel = 16;
                THeme30.WmsMinZoomLevel = 13;
                THeme30.Remark = "지하수의 수심이 같은 점을 연결한 선";
                THeme30.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(THeme30);

                ThemeLayerInfo THeme31 = new ThemeLayerInfo();
                THeme31.Name = "지하수등수위선";
                THeme31.WmsName = "lt_l_gimspoten";
                THeme31.StyleName = "lt_l_gimspoten";
                THeme31.Style3DName = "lt_l_gimspoten";
                THeme31.WmsMaxZoomLevel = 16;
                THeme31.WmsMinZoomLevel = 13;
                THeme31.Remark = "차원 지하수 흐름장에서 총수두가 같은 점을 연결한 선";
                THeme31.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(THeme31);

                ThemeLayerInfo THeme32 = new ThemeLayerInfo();
                THeme32.Name = "지하수유동방향";
                THeme32.WmsName = "lt_l_gimsdirec";
                THeme32.StyleName = "lt_l_gimsdirec";
                THeme32.Style3DName = "lt_l_gimsdirec";
                THeme32.WmsMaxZoomLevel = 16;
                THeme32.WmsMinZoomLevel = 13;
                THeme32.Remark = "지하수의 흐름방향을 말하며, 투수층의 경사와 투수성의 정도에 따라 영향";
                THeme32.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(THeme32);

                ThemeLayerInfo THeme33 = new ThemeLayerInfo();
                THeme33.Name = "토양도";
                THeme33.WmsName = "lt_c_gimsscs";
                THeme33.StyleName = "lt_c_gimsscs";
                THeme33.Style3DName = "lt_c_gimsscs";
                THeme33.WmsMaxZoomLevel = 16;
                THeme33.WmsMinZoomLevel = 13;
                THeme33.Remark = "토양조사 결과를 알기 쉽게 분류하고 기호로 표시";
                THeme33.CheckChanged += ThemeLayerInfo_CheckChanged;
                ThemeLayerInfoList.Add(THeme33);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }

        async void ThemeLayerInfo_CheckChanged(ThemeLayerInfo layer)
        {

        }




        /// <summary>
        /// Always true, like the other CanExecute methods here.
        /// </summary>
        private bool CanThemeMapItemToggle(object obj)
        {
            return true;
        }

        /// <summary>
        /// Marks the dialog busy around the map call. Only a ThemeLayerInfo argument with an
        /// existing MapVM reaches ActiveThemaMap, which gets the toggled item and a copy of the
        /// whole theme list. Any other argument just sets and clears IsBusy.
        /// </summary>
        private async void OnThemeMapItemToggle(object obj)
        {
            try
            {
                if (!CanThemeMapItemToggle(obj)) { return; }

                LogUtil.AddLog($"테마 지도 항목 토글: obj={obj}");

                IsBusy = true;

                if (obj is ThemeLayerInfo themeLayerInfo && MapVM is not null)
                {
                    MapVM.ActiveThemaMap(themeLayerInfo, ThemeLayerInfoList.ToList());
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

        /// <summary>
        /// Maps a GisBaseLayerKey name to its marker image. Enum.Parse rejects null and unknown
        /// names by throwing, and a resource that is not a BitmapImage makes the cast throw; the
        /// catch turns all of these into null. A known key with no case of its own gets an empty
        /// BitmapImage instead of null.
        /// </summary>
        BitmapImage LayerMarkerImage(string basekey)
        {
            try
            {
                // This starting value is replaced in every branch of the switch below.
                BitmapImage image = new BitmapImage();

                switch (Enum.Parse(typeof(GisBaseLayerKey), basekey))
                {
                    case GisBaseLayerKey.MAP__AIR_VALVE:
                        image = (BitmapImage)_resourceDictionary["LayerAirMarkerImage"];
                        break;

                    case GisBaseLayerKey.MAP__FIREPLUG:
                        image = (BitmapImage)_resourceDictionary["LayerHydrantMarkerImage"];
                        break;

                    case GisBaseLayerKey.MAP__DECLINATION_VAVLE:
                        image = (BitmapImage)_resourceDictionary["LayerDeclinationMarkerImage"];
                        break;

                    case GisBaseLayerKey.MAP__DECOMPRESSION_VALVE:
                        image = (BitmapImage)_resourceDictionary["LayerDecompressionMarkerImage"];
                        break;

                    // The second hydrant key (FH1) maps to MAP__FIREPLUG too: its section is the one above.

                    case GisBaseLayerKey.MAP__FLOWMETER:
                        image = (BitmapImage)_resourceDictionary["LayerFlowMeterMarkerImage"];
                        break;

                    case GisBaseLayerKey.MAP__ITO_VALVE:
                        image = (BitmapImage)_resourceDictionary["LayerItoMarkerImage"];
                        break;

                    case GisBaseLayerKey.MAP__PRESSURE_FIELD:
                        image = (BitmapImage)_resourceDictionary["LayerPressureFieldMarkerImage"];
                        break;

                    case GisBaseLayerKey.MAP__RESERVOIR:
                        image = (BitmapImage)_resourceDictionary["LayerReservoirMarkerImage"];
                        break;

                    case GisBaseLayerKey.MAP__REVERSE_VALVE:
                        image = (BitmapImage)_resourceDictionary["LayerReversevMarkerImage"];
                        break;

                    // Business areas and small blocks share one marker image.
                    case GisBaseLayerKey.MAP__BUSINESS_AREA:
                    case GisBaseLayerKey.MAP__SMALL_BLOCK_AREA:
                        image = (BitmapImage)_resourceDictionary["LayerSmallblockMarkerImage"];
                        break;

                    case GisBaseLayerKey.MAP__WATER_TOWER:
                        image = (BitmapImage)_resourceDictionary["LayerWaterTowerMarkerImage"];
                        break;

                    // All five pipe-line keys share one marker image. Only PIPE_LINE and
                    // PIPE_SUPPLY_LINE of them also drive the pipe-type panel in
                    // Layerinfo_CheckChanged.
                    case GisBaseLayerKey.MAP__PIPE_WIDE_LINE:
                    case GisBaseLayerKey.MAP__PIPE_DRAIN_LINE:
                    case GisBaseLayerKey.MAP__PIPE_CONVEY_LINE:
                    case GisBaseLayerKey.MAP__PIPE_LINE:
                    case GisBaseLayerKey.MAP__PIPE_SUPPLY_LINE:
                        image = (BitmapImage)_resourceDictionary["LayerPipeMarkerImage"];
                        break;

                    case GisBaseLayerKey.MAP__STOP_VALVE:
                        image = (BitmapImage)_resourceDictionary["LayerStopvalveMarkerImage"];
                        break;

                    case GisBaseLayerKey.MAP__PRESSMETER:
                        image = (BitmapImage)_resourceDictionary["LayerWaterpressureMarkerImage"];
                        break;

                    case GisBaseLayerKey.MAP__PURIFICALTION_PLANT:
                        image = (BitmapImage)_resourceDictionary["LayerPurificaltionplantMarkerImage"];
                        break;

                    case GisBaseLayerKey.MAP__WATER_INTAKE_PLACE:
                        image = (BitmapImage)_resourceDictionary["LayerWaterintakeplaceMarkerImage"];
                        break;

                    case GisBaseLayerKey.MAP__WATER_CATCHMENT:
                        image = (BitmapImage)_resourceDictionary["LayerWatercatchmentMarkerImage"];
                        break;

                    case GisBaseLayerKey.MAP__PIPE_END:
                        image = (BitmapImage)_resourceDictionary["LayerPipeendMarkerImage"];
                        break;

                    case GisBaseLayerKey.MAP__PIPE_TAPER:
                        image = (BitmapImage)_resourceDictionary["LayerPipetaperMarkerImage"];
                        break;

                    case GisBaseLayerKey.MAP__PUMP_CONTROL:
                        image = (BitmapImage)_resourceDictionary["LayerPumpcontrolMarkerImage"];
                        break;

                    case GisBaseLayerKey.MAP__PIPE_DEPTH:
                        image = (BitmapImage)_resourceDictionary["LayerPipedepthMarkerImage"];
                        break;

                    // MH1 and SMH1 share the same icon and both map to MAP__PIPE_MANHOLE: one section.
                    case GisBaseLayerKey.MAP__PIPE_MANHOLE:
                        image = (BitmapImage)_resourceDictionary["LayerManholeMarkerImage"];
                        break;

                    // Known keys without an icon case get a new empty image, so LayerMarker is
                    // non-null for them.
                    default:
                        image = new BitmapImage();
                        break;
                }

                return image;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                return null;
            }
        }




        /// <summary>
        /// Tells the map to leave attribute view mode and then clears the bound flag. The flag is
        /// cleared even when MapVM is null.
        /// </summary>
        void LayerAttitudeViewOff()
        {
            MapVM?.LayerAttitudeViewModeChange(false);

            IsUseGisLayerAttributeView = false;
        }




        private bool CanChangeMapType(object obj)
        {
            return true;
        }

        private async void OnChangeMapType(object obj)
        {
            try
            {
                if (!CanChangeMapType(obj)) { return; }

                LogUtil.AddLog($"지도 타입 변경: obj={obj} / MapStyle={obj}");

                // IsBusy is cleared on both the normal path and the failure path. A parameter that
                // is not a MapType changes nothing else.
                IsBusy = true;

                if (obj is MapType mapStyle)
                {
                    if (MapVM != null)
                    {
                        // As QuarelixMapViewModel.OnChangeMapType: the style is kept and the main
                        // tile provider is rebuilt from the map's current MapUrl.
                        MapVM.MapStyle = mapStyle;
                        MapVM.MainImageLayerDataPrivider = new QuarelixMapDataProvider();
                        MapVM.MainImageLayerDataPrivider.SetTileSource(new QuarelixMapTileSource() { UrlTemplate = MapVM.MapUrl });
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




        private bool CanGisLayerAttitudeViewClick(object obj)
        {
            return true;
        }

        /// <summary>
        /// The flag is read as it stands and not changed here, so the map gets whatever value
        /// IsUseGisLayerAttributeView holds when the command runs.
        /// </summary>
        private async void OnGisLayerAttitudeViewClick(object obj)
        {
            try
            {
                if (!CanGisLayerAttitudeViewClick(obj)) { return; }

                LogUtil.AddLog($"지도GisLayerAttitudeView: obj={obj}");


                MapVM?.LayerAttitudeViewModeChange(IsUseGisLayerAttributeView);
            }
            catch (Exception ex)
            {
                IsBusy = false;
                LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";

                LogUtil.AddLog(LogStr);
            }
        }


        /// <summary>
        /// Redraws the map with the new PipeLayerType first, then updates the legend. If no pipe
        /// layer is checked, the redraw step resets IsPipeBaseChecked to true, so the legend is
        /// then built for BASE.
        /// </summary>
        public void OnPipeTypeChange(Object obj)
        {
            try
            {
                Layerinfo_CheckChanged(null);

                SetPipeTypeOptionLegend(PipeLayerType);
            }
            catch (Exception ex)
            {
                IsBusy = false;
                LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";

                LogUtil.AddLog(LogStr);
            }
        }


        /// <summary>
        /// All three legend flags are cleared first, so each case turns on only its own. BASE shows
        /// the common legend only. DEP, DIP and YMD show the line and common legends with five
        /// labels. TYPE shows the line and type legends with empty labels. Any other value leaves
        /// every flag false.
        /// </summary>
        void SetPipeTypeOptionLegend(GisPipeLayerType type)
        {
            try
            {
                IsUsePipeLineLegend = false;
                IsPipeCommonLegend = false;
                IsPipeTypeLegend = false;

                switch (type)
                {
                    case GisPipeLayerType.BASE:
                        IsPipeCommonLegend = true;

                        PipeTypeOptionLabel1 = string.Empty;
                        PipeTypeOptionLabel2 = string.Empty;
                        PipeTypeOptionLabel3 = string.Empty;
                        PipeTypeOptionLabel4 = string.Empty;
                        PipeTypeOptionLabel5 = string.Empty;
                        break;

                    // Depth bands in metres, shallowest first, up to a last open-ended band.
                    case GisPipeLayerType.DEP:
                        IsUsePipeLineLegend = true;
                        IsPipeCommonLegend = true;

                        PipeTypeOptionLabel1 = "0.5m 이하";
                        PipeTypeOptionLabel2 = "1m 이하";
                        PipeTypeOptionLabel3 = "1.5m 이하";
                        PipeTypeOptionLabel4 = "2m 이하";
                        PipeTypeOptionLabel5 = "2m 초과";
                        break;

                    // Diameter bands in millimetres, listed from the largest down.
                    case GisPipeLayerType.DIP:
                        IsUsePipeLineLegend = true;
                        IsPipeCommonLegend = true;

                        PipeTypeOptionLabel1 = "500mm 초과";
                        PipeTypeOptionLabel2 = "500mm 이하";
                        PipeTypeOptionLabel3 = "200mm 이하";
                        PipeTypeOptionLabel4 = "100mm 이하";
                        PipeTypeOptionLabel5 = "50mm 이하";
                        break;

                    // Installation-year bands in five-year steps, oldest first.
                    case GisPipeLayerType.YMD:
                        IsUsePipeLineLegend = true;
                        IsPipeCommonLegend = true;

                        PipeTypeOptionLabel1 = "2000년도 이전";
                        PipeTypeOptionLabel2 = "2000 ~ 2005년 이전";
                        PipeTypeOptionLabel3 = "2005 ~ 2010년 이전";
                        PipeTypeOptionLabel4 = "2010 ~ 2015년 이전";
                        PipeTypeOptionLabel5 = "2015년도 이후";
                        break;

                    case GisPipeLayerType.TYPE:
                        IsUsePipeLineLegend = true;
                        IsPipeTypeLegend = true;

                        PipeTypeOptionLabel1 = string.Empty;
                        PipeTypeOptionLabel2 = string.Empty;
                        PipeTypeOptionLabel3 = string.Empty;
                        PipeTypeOptionLabel4 = string.Empty;
                        PipeTypeOptionLabel5 = string.Empty;
                        break;

                    default:
                        PipeTypeOptionLabel1 = string.Empty;
                        PipeTypeOptionLabel2 = string.Empty;
                        PipeTypeOptionLabel3 = string.Empty;
                        PipeTypeOptionLabel4 = string.Empty;
                        PipeTypeOptionLabel5 = string.Empty;
                        break;
                }
            }
            catch (Exception ex)
            {
                // Unlike the command handlers, this catch leaves IsBusy alone; it only records the
                // failure in LogStr and the log.
                LogStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";

                LogUtil.AddLog(LogStr);
            }
        }
        #endregion
    }
}
