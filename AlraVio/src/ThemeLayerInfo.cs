/*
 * View model describing one theme map layer: its name, the image and vector layers it drives, WMS
 * layer and style names, two pairs of zoom limits, a count, an order number and a layer type.
 * Every property notifies through SetProperty. IsChecked also raises CheckChanged, so an owner can
 * react to a layer being toggled without watching PropertyChanged. The initialize and load
 * overrides hand their work to the base class, and CallCommAPI reports Success.
 */
using System;
using System.Threading.Tasks;
using FensaTia;
using LanvoRix;
using DevExpress.Xpf.Map;
using System.Windows.Resources;
using System.Net.NetworkInformation;
using System.Windows;
using System.Runtime.CompilerServices;

namespace AlraVio
{
    //테마 지도 레이어 뷰모.
    public class ThemeLayerInfo:ViewModelBase
    {
       
        /// <summary>
        /// Raised with this instance as the argument, so a single handler can serve many layers.
        /// </summary>
        public event Action<ThemeLayerInfo> CheckChanged;
        private bool _isChecked;
        public bool IsChecked { get { return _isChecked; } set { if(SetProperty(ref _isChecked, value))
                {
                    CheckChanged?.Invoke(this);
                }
            } }

        private string _name;
        public string Name { get { return _name; } set { SetProperty(ref _name, value); } }

        /// <summary>
        /// The image and vector layers are held by reference; this class neither creates them nor
        /// adds them to a map.
        /// </summary>
        private ImageLayer _imageLayer;
        public ImageLayer ImageLayer { get { return _imageLayer; } set { SetProperty(ref _imageLayer, value); } }

        private VectorLayer _vectorLayer;
        public VectorLayer VectorLayer { get { return _vectorLayer; } set { SetProperty(ref _vectorLayer, value); } }

        private string _wmsName;
        public string WmsName { get { return _wmsName; } set { SetProperty(ref _wmsName, value); } }

        private string _styleName;
        public string StyleName { get { return _styleName; } set { SetProperty(ref _styleName, value); } }

        private string _style3DName;
        public string Style3DName { get { return _style3DName; } set { SetProperty(ref _style3DName, value); } }

        private System.Windows.Style _dynamicStyle;
        public System.Windows.Style DynamicStyle { get { return _dynamicStyle; } set { SetProperty(ref _dynamicStyle, value); } }

        /// <summary>
        /// The WMS zoom limits and the view zoom limits below are separate pairs; nothing here
        /// checks that min is below max.
        /// </summary>
        private int _wmsMaxZoomLevel;
        public int WmsMaxZoomLevel { get { return _wmsMaxZoomLevel; } set { SetProperty(ref _wmsMaxZoomLevel, value); } }

        private int _wmsMinZoomLevel;
        public int WmsMinZoomLevel { get { return _wmsMinZoomLevel; } set { SetProperty(ref _wmsMinZoomLevel, value); } }

        private int _count;
        public int Count { get { return _count; } set { SetProperty(ref _count, value); } }


        private string _remark; //설치 목적
        public string Remark { get { return _remark; } set { SetProperty(ref _remark, value); } }

        private int _orderNumber;
        public int OrderNumber { get { return _orderNumber; } set { SetProperty(ref _orderNumber, value); } }

        private string _layerType;
        public string LayerType { get { return _layerType; } set { SetProperty(ref _layerType, value); } }

        private int _viewMaxZoom;
        public int ViewMaxZoom { get { return _viewMaxZoom; } set { SetProperty(ref _viewMaxZoom, value); } }

        private int _viewMinZoom;
        public int ViewMinZoom { get { return _viewMinZoom; } set { SetProperty(ref _viewMinZoom, value); } }

        public ThemeLayerInfo(ViewModelBase parent = null) : base(parent) 
        {
            WhoAmI = "테마 지도 레이어 정보";   
        }

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// The caller name is passed through explicitly, so the base sees the original caller
        /// rather than this override's name.
        /// </summary>
        public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            var param = loadParam?.GetType();
            return base.LoadAsync(loadParam, caller);
        }

        public override Task<RunResult> CallCommAPI(object apiType = null, object callParam = null, [CallerMemberName] string caller = "")
        {
            // This override's returned result is Success whatever the base call does.
            base.CallCommAPI(apiType, callParam, caller);
            return Task.FromResult(RunResult.Success);
        }
    }

}
