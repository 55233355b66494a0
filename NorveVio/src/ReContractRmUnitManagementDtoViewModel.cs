/*
 * Holds the option lists for the re-contract toggle filter: five bindable sequences of selectable
 * filter-status items, one per filter group. Each list starts as an empty sequence, so a bound
 * view enumerates nothing instead of meeting null before data arrives. A group is updated by
 * assigning a whole new sequence through its setter, which routes through the base SetProperty for
 * change notification. The query-parameter view model creates this object with no parent and no
 * initializer.
 */
using LanvoRix;
using FensaTia;
using PellaRen;
using DorleZo;
using System.Collections.Generic;
using System.Linq;

namespace NorveVio
{
    public class ReContractRmUnitManagementDtoViewModel : ServiceBaseViewModel
    {
        /// <summary>
        /// Each field is empty rather than null, so enumeration is valid immediately after
        /// construction.
        /// </summary>
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>>
            _ispCommTypeList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();

        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>>
            _commChargeList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();

        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>>
            _remainingPeriodList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();

        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>>
            _projectList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();

        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>>
            _companyList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();

        public ReContractRmUnitManagementDtoViewModel(ViewModelBase parentViewModel = null) : base(
            parentViewModel)
        {
            WhoAmI = "재약정필요 단말관리 토글필터 DTO VM";
        }

        /// <summary>
        /// This property is init-only and unset here. Created as it is by the query-parameter view
        /// model, it stays null, as does UserInfo.
        /// </summary>
        public ViewModelMain     MainVM   { get; init; }
        public UserItemInfo        UserInfo { get; set; }

        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> IspCommTypeList
        {
            get => _ispCommTypeList;
            set => SetProperty(ref _ispCommTypeList, value);
        }

        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> CommChargeList
        {
            get => _commChargeList;
            set => SetProperty(ref _commChargeList, value);
        }

        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> RemainingPeriodList
        {
            get => _remainingPeriodList;
            set => SetProperty(ref _remainingPeriodList, value);
        }

        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> ProjectList
        {
            get => _projectList;
            set => SetProperty(ref _projectList, value);
        }

        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> CompanyList
        {
            get => _companyList;
            set => SetProperty(ref _companyList, value);
        }
    }
}
