/*
 * Holds the filter option lists for the new-installation work-result history screen: apply-request
 * status, approval status, construction company, production company and meter 'Gu'. Each list
 * starts empty and is replaced through SetProperty, which raises change notification. The
 * query-parameter view model creates one instance as its toggle filter. The main view model is
 * taken from its singleton at construction and is init-only.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;

using EldaVio;
using System.Collections.Generic;
using System.Linq;
using DorleZo;
using PellaRen;

namespace NorveVio
{
    public class NewMeterUnitWorkResultHistoryDtoViewModel : ServiceBaseViewModel
    {
        #region Property

        #region TwoWayProperty

        /// <summary>
        /// Starting each list as Enumerable.Empty keeps bindings and enumeration from seeing null
        /// before options are loaded.
        /// </summary>
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _meterJobResultApplyRequestStatusList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _meterJobApprovalStatusList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _meterJobConsCompanyStatusList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _meterJobProductionCompanyStatusList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _meterJobMeterGuStatusList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();

        #endregion

        #region OneWayProperty

        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// UserInfo is a plain auto-property and raises no change notification when assigned.
        /// </summary>
        public UserItemInfo UserInfo { get; set; }

        /// <summary>
        /// Only replacing the whole sequence notifies the view; changes inside an existing sequence
        /// do not pass through this setter.
        /// </summary>
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> MeterJobResultApplyRequestStatusList
        {
            get => _meterJobResultApplyRequestStatusList;
            set => SetProperty(ref _meterJobResultApplyRequestStatusList, value);
        }

        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> MeterJobApprovalStatusList
        {
            get => _meterJobApprovalStatusList;
            set => SetProperty(ref _meterJobApprovalStatusList, value);
        }
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> MeterJobConsCompanyStatusList
        {
            get => _meterJobConsCompanyStatusList;
            set => SetProperty(ref _meterJobConsCompanyStatusList, value);
        }
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> MeterJobProductionCompanyStatusList
        {
            get => _meterJobProductionCompanyStatusList;
            set => SetProperty(ref _meterJobProductionCompanyStatusList, value);
        }

        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> MeterJobMeterGuStatusList
        {
            get => _meterJobMeterGuStatusList;
            set => SetProperty(ref _meterJobMeterGuStatusList, value);
        }

        #endregion

        #endregion
        public NewMeterUnitWorkResultHistoryDtoViewModel(ViewModelBase parentViewModel = null)
            : base(parentViewModel)
        {
            WhoAmI = "계량기자산관리 계량기 작업결과이력(신설) DTO VM";

            // The shared main view model is captured once here; its init accessor prevents
            // reassignment after construction.
            MainVM = ViewModelMain.Instance;
        }

    }
}
