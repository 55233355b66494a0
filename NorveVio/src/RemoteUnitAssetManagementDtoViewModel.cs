/*
 * Holds the option lists for a remote-unit asset management toggle filter. There are nine
 * sequences of selectable FilterStatusInfo items: asset status, JoJungCode, meter type,
 * communication status, company, communication type, protocol, display type and delivery type.
 * Each starts as an empty sequence rather than null and is swapped as a whole through SetProperty;
 * this class itself never fills or reads them. MainVM and UserInfo are plain auto-properties
 * outside that path.
 */
using LanvoRix;
using FensaTia;
using EldaVio;
using PellaRen;
using DorleZo;
// ReSharper disable All

namespace NorveVio
{
    public class RemoteUnitAssetManagementDtoViewModel : ServiceBaseViewModel
    {
        /// <summary>
        /// The constructor only sets WhoAmI. MainVM stays null unless an object initializer
        /// supplies it, and the query-parameter VM creates this class with a null parent.
        /// </summary>
        public RemoteUnitAssetManagementDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "원격단말기 자산관리 토글필터 DTO VM";
        }

        /// <summary>
        /// Init-only: it can be set in an object initializer but not replaced afterwards.
        /// </summary>
        public ViewModelMain? MainVM { get; init; }

        /// <summary>
        /// An auto-property, so assigning it bypasses SetProperty, unlike the nine lists.
        /// </summary>
        public UserItemInfo? UserInfo { get; set; }

        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _assetStatusList =
            Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();

        /// <summary>
        /// Only assigning a new sequence goes through this setter; changes made inside an existing
        /// item do not.
        /// </summary>
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> AssetStatusList
        {
            get => _assetStatusList;
            set => SetProperty(ref _assetStatusList, value);
        }
        
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _joJungCodeList =
            Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();

        /// <summary>
        /// Same shape as AssetStatusList: an empty default, replaced wholesale.
        /// </summary>
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> JoJungCodeList
        {
            get => _joJungCodeList;
            set => SetProperty(ref _joJungCodeList, value);
        }
        
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _meterTypeList =
            Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();

        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> MeterTypeList
        {
            get => _meterTypeList;
            set => SetProperty(ref _meterTypeList, value);
        }
        
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _commStatusTypeList =
            Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();

        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> CommStatusTypeList
        {
            get => _commStatusTypeList;
            set => SetProperty(ref _commStatusTypeList, value);
        }

        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _companyList =
            Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();

        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> CompanyList
        {
            get => _companyList;
            set => SetProperty(ref _companyList, value);
        }

        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _commTypeList =
            Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();

        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> CommTypeList
        {
            get => _commTypeList;
            set => SetProperty(ref _commTypeList, value);
        }

        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _protocolList =
            Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();

        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> ProtocolList
        {
            get => _protocolList;
            set => SetProperty(ref _protocolList, value);
        }

        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _displayTypeList =
            Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();

        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> DisplayTypeList
        {
            get => _displayTypeList;
            set => SetProperty(ref _displayTypeList, value);
        }

        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _deliveryTypeList =
            Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();

        /// <summary>
        /// Last of the nine lists. Another filter list would follow the same shape: a field
        /// initialised to an empty sequence and a property that stores through SetProperty.
        /// </summary>
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> DeliveryTypeList
        {
            get => _deliveryTypeList;
            set => SetProperty(ref _deliveryTypeList, value);
        } 

       

    }
}
