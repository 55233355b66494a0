/*
 * Holds the option lists for the excessive-retransmission toggle filter: five bindable sequences
 * of selectable filter-status items, one per filter group. Each list starts as an empty sequence,
 * so a view bound before data arrives enumerates nothing instead of meeting null. The declared
 * type offers no add or remove. A caller updates a group by assigning a whole new sequence through
 * its setter, which routes through the base SetProperty. Nothing here fills the lists; the owning
 * query-parameter view model only creates this object.
 */
using LanvoRix;
using FensaTia;
using PellaRen;
using DorleZo;
using System.Collections.Generic;
using System.Linq;

namespace NorveVio
{
    public class ExcessiveRetransmissionRmUnitManagementDtoViewModel : ServiceBaseViewModel
    {
        /// <summary>
        /// Each field is empty rather than null, so a binding can enumerate it from construction
        /// on.
        /// </summary>
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>>
            _ispCommTypeList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>>
            _commOverRateList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>>
            _commStatusOverTimeList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>>
            _projectList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>>
            _companyList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();

        public ExcessiveRetransmissionRmUnitManagementDtoViewModel(ViewModelBase parentViewModel = null) : base(
            parentViewModel)
        {
            WhoAmI = "재전송 과다 단말관리 토글필터 DTO VM";
        }

        /// <summary>
        /// This property is init-only and is never set in this class. The query-parameter view
        /// model creates this object without an initializer, so there MainVM stays null, and so
        /// does UserInfo.
        /// </summary>
        public ViewModelMain     MainVM   { get; init; }
        public UserItemInfo        UserInfo { get; set; }

        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> IspCommTypeList
        {
            get => _ispCommTypeList;
            set => SetProperty(ref _ispCommTypeList, value);
        }

        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> CommOverRateList
        {
            get => _commOverRateList;
            set => SetProperty(ref _commOverRateList, value);
        }

        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> CommStatusOverTimeList
        {
            get => _commStatusOverTimeList;
            set => SetProperty(ref _commStatusOverTimeList, value);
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
