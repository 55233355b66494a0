/*
 * Holds the filter option lists for the meter work-result history screen: apply-request status
 * (two lists), work type, work reason, result type, additional info, management note and
 * not-synced period. Each list is a SelectableItemViewModel<FilterStatusInfo> sequence and is set
 * through SetProperty, so a bound view refreshes when a whole list is replaced. Every list starts
 * as an empty sequence rather than null, so bindings and enumeration work before any options are
 * loaded. The main view model is captured from its singleton at construction and cannot be
 * reassigned afterwards.
 */
using LanvoRix;
using FensaTia;
using DorleZo;
using FensaTia.Localization;
using EldaVio;
using MelvaNex;
using ObvoTo;
using System.Collections.Generic;
using System.Linq;
using PellaRen;

namespace NorveVio
{
    public class MeterUnitWorkResultHistoryDtoViewModel : ServiceBaseViewModel
    {
        #region Property

        #region TwoWayProperty

        /// <summary>
        /// Flag that goes with MeterWorkTypeList; nothing in this class reads it, and it is exposed
        /// through a notifying property for the view.
        /// </summary>
        private bool _isUseMeterWorkTypeList;
        /// <summary>
        /// Each option list starts as Enumerable.Empty so that enumerating or binding to it before
        /// it is assigned never meets null.
        /// </summary>
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _meterJobResultApplyRequestStatusList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _meterJobResultApplyRequestStatusList2 = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _meterWorkTypeList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _meterWorkReasonList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();

        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _meterJobResultTypeStatusList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _meterJobResultAddInfoList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _meterJobResultMngNoteList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _meterJobResultNotSyncPeriodList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();

        #endregion

        #region OneWayProperty

        /// <summary>
        /// The init-only accessor lets it be set only in the constructor or an object initializer;
        /// the constructor fills it from ViewModelMain.Instance.
        /// </summary>
        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// A plain auto-property, so assigning UserInfo raises no change notification, unlike the
        /// list properties.
        /// </summary>
        public UserItemInfo UserInfo { get; set; }

        /// <summary>
        /// Replacing the list raises change notification, but adding to or removing from the
        /// existing sequence does not, since the setter only sees whole-reference changes.
        /// </summary>
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> MeterJobResultApplyRequestStatusList
        {
            get => _meterJobResultApplyRequestStatusList;
            set => SetProperty(ref _meterJobResultApplyRequestStatusList, value);
        }

        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> MeterJobResultApplyRequestStatusList2
        {
            get => _meterJobResultApplyRequestStatusList2;
            set => SetProperty(ref _meterJobResultApplyRequestStatusList2, value);
        }

        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> MeterWorkTypeList
        {
            get => _meterWorkTypeList;
            set => SetProperty(ref _meterWorkTypeList, value);
        }

        public bool IsUseMeterWorkTypeList
        {
            get => _isUseMeterWorkTypeList;
            set => SetProperty(ref _isUseMeterWorkTypeList, value);
        }

        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> MeterWorkReasonList
        {
            get => _meterWorkReasonList;
            set => SetProperty(ref _meterWorkReasonList, value);
        }

        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> MeterJobResultTypeStatusList
        {
            get => _meterJobResultTypeStatusList;
            set => SetProperty(ref _meterJobResultTypeStatusList, value);
        }

        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> MeterJobResultAddInfoList
        {
            get => _meterJobResultAddInfoList;
            set => SetProperty(ref _meterJobResultAddInfoList, value);
        }

        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> MeterJobResultMngNoteList
        {
            get => _meterJobResultMngNoteList;
            set => SetProperty(ref _meterJobResultMngNoteList, value);
        }

        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> MeterJobResultNotSyncPeriodList
        {
            get => _meterJobResultNotSyncPeriodList;
            set => SetProperty(ref _meterJobResultNotSyncPeriodList, value);
        }

        #endregion

        #endregion
        public MeterUnitWorkResultHistoryDtoViewModel(ViewModelBase parentViewModel = null)
            : base(parentViewModel)
        {
            // WhoAmI is a descriptive label for this instance.
            WhoAmI = "계량기자산관리 계량기 작업결과이력 DTO VM";

            // Every instance shares the same main view model taken from the singleton at
            // construction time.
            MainVM = ViewModelMain.Instance;
        }

    }
}
