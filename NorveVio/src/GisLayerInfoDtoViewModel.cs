/*
 * Carries one GIS layer definition as bindable properties: keys for the base layer and attribute,
 * names for the target layer and attribute, plus display, shape, mapping and mobile settings. Each
 * setter writes its own field through SetProperty, and no property updates another. The
 * constructor sets the WhoAmI label, and the overrides defer to the base with the caller name
 * forwarded.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using LanvoRix;
using FensaTia;

namespace NorveVio
{
    public class GisLayerInfoDtoViewModel: ServiceBaseViewModel
    {
        private string _baseLayerKey;
        public string BaseLayerKey
        {
            get => _baseLayerKey;
            set => SetProperty(ref _baseLayerKey, value);
        }

        private string _baseAttKey;
        public string BaseAttKey
        {
            get => _baseAttKey;
            set => SetProperty(ref _baseAttKey, value);
        }

        private string _targetLayerName;
        public string TargetLayerName
        {
            get => _targetLayerName;
            set => SetProperty(ref _targetLayerName, value);
        }

        private string _targetAttName;
        public string TargetAttName
        {
            get => _targetAttName;
            set => SetProperty(ref _targetAttName, value);
        }

        /// <summary>
        /// Enum fields here have no initializer, so each holds its type's zero value until it is
        /// assigned.
        /// </summary>
        private GisMappingType _mappingType;
        public GisMappingType MappingType
        {
            get => _mappingType;
            set => SetProperty(ref _mappingType, value);
        }

        private string _displayName;
        public string DisplayName
        {
            get => _displayName;
            set => SetProperty(ref _displayName, value);
        }

        private ShapeType _shapeType;
        public ShapeType ShapeType
        {
            get => _shapeType;
            set => SetProperty(ref _shapeType, value);
        }

        /// <summary>
        /// Nullable: an unset limit stays null and is kept apart from any level number, including
        /// 0.
        /// </summary>
        private int? _visibleMaxLevel;
        public int? VisibleMaxLevel
        {
            get => _visibleMaxLevel;
            set => SetProperty(ref _visibleMaxLevel, value);
        }

        private MobileUseType _mobileUseType;
        public MobileUseType MobileUseType
        {
            get => _mobileUseType;
            set => SetProperty(ref _mobileUseType, value);
        }

        private string _note;
        public string Note
        {
            get => _note;
            set => SetProperty(ref _note, value);
        }

        /// <summary>
        /// A plain int, so it reads 0 until set.
        /// </summary>
        private int _mobileSeq;
        public int MobileSeq
        {
            get => _mobileSeq;
            set => SetProperty(ref _mobileSeq, value);
        }

        public GisLayerInfoDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "GIS 레이어 정보  DTO VM";
        }

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);

        }

        public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
    }
}
