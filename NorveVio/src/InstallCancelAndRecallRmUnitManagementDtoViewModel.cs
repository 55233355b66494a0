/*
 * Holds the option lists for the install-cancel and recall toggle filter: six bindable sequences
 * of selectable filter-status items, one per filter group. Each list starts as an empty sequence,
 * so bindings enumerate nothing instead of meeting null before data arrives. Updating a group
 * means assigning a whole new sequence through its setter, which goes through the base
 * SetProperty; the declared type has no add or remove. The owning query-parameter view model
 * creates this object with no parent.
 */
using LanvoRix;
using FensaTia;
using PellaRen;
using DorleZo;
using System.Collections.Generic;
using System.Linq;

namespace NorveVio
{
    public class InstallCancelAndRecallRmUnitManagementDtoViewModel : ServiceBaseViewModel
    {
        /// <summary>
        /// Every field starts empty, never null, and code that reads these lists without a null
        /// check relies on that staying so.
        /// </summary>
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>>
            _recallStatusList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();

        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>>
            _recallDelayList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();

        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _cancelReasonList =
            Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();

        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>>
            _companyList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();

        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _ispCommTypeList =
            Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();

        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _rmExpireList =
            Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();

        public InstallCancelAndRecallRmUnitManagementDtoViewModel(ViewModelBase parentViewModel = null) : base(
            parentViewModel)
        {
            WhoAmI = "설치취소회수 단말관리 토글필터 DTO VM";
        }

        /// <summary>
        /// This property is init-only and is not set anywhere in this class. Unless the creator
        /// supplies it in an object initializer, it remains null; the query-parameter view model
        /// supplies none.
        /// </summary>
        public ViewModelMain     MainVM   { get; init; }
        public UserItemInfo        UserInfo { get; set; }

        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> RecallStatusList
        {
            get => _recallStatusList;
            set => SetProperty(ref _recallStatusList, value);
        }

        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> RecallDelayList
        {
            get => _recallDelayList;
            set => SetProperty(ref _recallDelayList, value);
        }

        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> CancelReasonList
        {
            get => _cancelReasonList;
            set => SetProperty(ref _cancelReasonList, value);
        }

        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> CompanyList
        {
            get => _companyList;
            set => SetProperty(ref _companyList, value);
        }

        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> IspCommTypeList
        {
            get => _ispCommTypeList;
            set => SetProperty(ref _ispCommTypeList, value);
        }

        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> RmExpireList
        {
            get => _rmExpireList;
            set => SetProperty(ref _rmExpireList, value);
        }
    }
}
