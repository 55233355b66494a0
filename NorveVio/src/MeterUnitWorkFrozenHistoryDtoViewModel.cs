/*
 * View model holding the selectable filter-status lists for a meter-unit work frozen-history
 * query, plus the shared main view model and the current user item. Each list starts as an empty
 * sequence, never null, so bindings can enumerate it before any data is assigned. Every list
 * property stores through SetProperty, so replacing a whole list is what gets reported, not
 * changes to its items.
 */
using LanvoRix;
using FensaTia;
using PellaRen;
using DorleZo;
using System.Collections.Generic;
using System.Linq;

namespace NorveVio
{
    public class MeterUnitWorkFrozenHistoryDtoViewModel : ServiceBaseViewModel
    {
        /// <summary>
        /// Each backing list below starts as Enumerable.Empty rather than null, so a bound view
        /// enumerates nothing until a real list is set.
        /// </summary>
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _upJongStatusList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _beforeMeterTypeStatusList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _afterMeterTypeStatusList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _buildTypeList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _frozenBurstReasonList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _laggingTypeList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();

        /// <summary>
        /// The parent is passed to the base class and may be null when the view model stands alone.
        /// </summary>
        public MeterUnitWorkFrozenHistoryDtoViewModel(ViewModelBase parentViewModel = null)
        : base(parentViewModel)
        {
            // WhoAmI gets a fixed label string naming this view model.
            WhoAmI = "계량기 작업 동파이력 DTO VM";
            // MainVM is bound to the shared ViewModelMain.Instance singleton, not to a new
            // instance, so its state is common to every view model that reads it.
            MainVM = ViewModelMain.Instance;
        }

        /// <summary>
        /// Init-only, so it can be replaced only during object initialization; the constructor sets
        /// the singleton first.
        /// </summary>
        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// Plain auto-property with no change notification, unlike the list properties below.
        /// </summary>
        public UserItemInfo UserInfo { get; set; }
        /// <summary>
        /// Assigning a new sequence replaces the reference through SetProperty; adding to or
        /// removing from the old sequence is not reported by this property.
        /// </summary>
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> UpJongStatusList
        {
            get => _upJongStatusList;
            set => SetProperty(ref _upJongStatusList, value);
        }

        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> BoforeMeterTypeStatusList
        {
            get => _beforeMeterTypeStatusList;
            set => SetProperty(ref _beforeMeterTypeStatusList, value);
        }

        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> AfterMeterTypeStatusList
        {
            get => _afterMeterTypeStatusList;
            set => SetProperty(ref _afterMeterTypeStatusList, value);
        }

        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> BuildTypeList
        {
            get => _buildTypeList;
            set => SetProperty(ref _buildTypeList, value);
        }

        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> FrozenBurstReasonList
        {
            get => _frozenBurstReasonList;
            set => SetProperty(ref _frozenBurstReasonList, value);
        }

        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> LaggingTypeList
        {
            get => _laggingTypeList;
            set => SetProperty(ref _laggingTypeList, value);
        }
    }
}
