/*
 * Carries one GIS layer attribute-map record as bindable properties, each kept in a private field
 * and written through SetProperty. The constructor sets the WhoAmI label, and the initialize and
 * load overrides hand straight to the base with the caller name passed on.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FensaTia;

namespace NorveVio
{
    public class GisLayerAttMapInfoDtoViewModel: ServiceBaseViewModel
    {
        private int _ifType;
        public int IfType
        {
            get => _ifType;
            set => SetProperty(ref _ifType, value);
        }

        private string _domain;
        public string Domain
        {
            get => _domain;
            set => SetProperty(ref _domain, value);
        }

        private string _domainDesc;
        public string DomainDesc
        {
            get => _domainDesc;
            set => SetProperty(ref _domainDesc, value);
        }

        private string _item;
        public string Item
        {
            get => _item;
            set => SetProperty(ref _item, value);
        }

        private string _itemDesc;
        public string ItemDesc
        {
            get => _itemDesc;
            set => SetProperty(ref _itemDesc, value);
        }

        private string _refIf;
        public string RefIf
        {
            get => _refIf;
            set => SetProperty(ref _refIf, value);
        }

        /// <summary>
        /// Nullable, so an unset mobile-use value stays null and is kept apart from 0.
        /// </summary>
        private int? _isUseMobile;
        public int? IsUseMobile
        {
            get => _isUseMobile;
            set => SetProperty(ref _isUseMobile, value);
        }

        public GisLayerAttMapInfoDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "GIS 레이어 속성맵 정보  DTO VM";
        }

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);

        }

        /// <summary>
        /// Returns the base task as is, without awaiting it.
        /// </summary>
        public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
    }
}
