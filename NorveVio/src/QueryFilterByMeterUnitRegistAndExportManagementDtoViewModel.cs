/*
 * Holds a meter filter offering every MeterUnitAssetType value, the chosen type and a
 * registering-user text, each raised through SetProperty. The constructor fixes the filter group
 * and sets UseDateFixed; initialisation and loading pass straight to the base class.
 */
using LanvoRix;
using FensaTia;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace NorveVio
{
    public class QueryFilterByMeterUnitRegistAndExportManagementDtoViewModel : QueryFilterBaseDtoViewModel
    {
        private IEnumerable<MeterUnitAssetType> _meterUnitAssetTypeList;
        private MeterUnitAssetType _selectedMeterUnitAssetType;
        /// <summary>
        /// Stays null until RegistUser is set; SelectedMeterUnitAssetType starts as
        /// default(MeterUnitAssetType) until a choice is made.
        /// </summary>
        private string _registUser;

        public QueryFilterByMeterUnitRegistAndExportManagementDtoViewModel(ViewModelBase parentViewModel = null) : base(2020, 2035, 1, 12, true, parentViewModel)
        {
            WhoAmI = "계량기 반입반출 조회필터 DTO  VM";
            QueryFilterGroup = QueryFilterGroupType.계량기반입반출관리;
            UseDateFixed = true;
            // Assigned through the property so bound lists are notified; Enum.GetValues returns
            // the members sorted by value.
            MeterUnitAssetTypeList = System.Enum.GetValues<MeterUnitAssetType>();
        }

        public IEnumerable<MeterUnitAssetType> MeterUnitAssetTypeList
        {
            get => _meterUnitAssetTypeList;
            set => SetProperty(ref _meterUnitAssetTypeList, value);
        }
        public MeterUnitAssetType SelectedMeterUnitAssetType
        {
            get => _selectedMeterUnitAssetType;
            set => SetProperty(ref _selectedMeterUnitAssetType, value);
        }
        public string RegistUser
        {
            get => _registUser;
            set => SetProperty(ref _registUser, value);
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
