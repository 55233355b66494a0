/*
 * Holds view state for a meter facility work history item: a reference to the shared main view
 * model, the current user info, and three replaceable lists of selectable status filters. Each
 * list property goes through SetProperty, so bindings are told when a whole new sequence is
 * assigned.
 */
using LanvoRix;
using FensaTia;
using PellaRen;
using DorleZo;
using System.Collections.Generic;
using System.Linq;

namespace NorveVio
{
    public class MeterUnitFacilityWorkHistoryDtoViewModel : ServiceBaseViewModel
    {
        /// <summary>
        /// Init-only and assigned ViewModelMain.Instance in the constructor, so every instance
        /// points at the same main view model.
        /// </summary>
        public ViewModelMain MainVM { get; init; }
        /// <summary>
        /// This class never sets UserInfo, so it stays null until a caller assigns it.
        /// </summary>
        public LanvoRix.UserItemInfo UserInfo { get; set; }
        /// <summary>
        /// DTO
        /// </summary>
        public MeterUnitFacilityWorkHistoryDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "계량기자산관리 계량기 설비작업 이력 DTO VM";
            MainVM = ViewModelMain.Instance;
        }

        /// <summary>
        /// 계량기작업 완료 상태 
        /// </summary> 
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _meterJobAsCompanyStatusList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        /// <summary>
        /// All three status lists start as empty sequences rather than null, so enumerating them
        /// right after construction yields no items instead of throwing.
        /// </summary>
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> MeterJobAsCompanyStatusList
        {
            get => _meterJobAsCompanyStatusList;
            set => SetProperty(ref _meterJobAsCompanyStatusList, value);
        }

        /// <summary>
        /// 계량기작업 설치 상태 
        /// </summary>
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _meterJobEquipStatusList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> MeterJobEquipStatusList
        {
            get => _meterJobEquipStatusList;
            set => SetProperty(ref _meterJobEquipStatusList, value);
        }

        /// <summary>
        /// 계량기작업 이미지 상태 
        /// </summary>
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _meterJobImgOutStatusList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> MeterJobImgOutStatusList
        {
            get => _meterJobImgOutStatusList;
            set => SetProperty(ref _meterJobImgOutStatusList, value);
        }
    }
}
