/*
 * Holds the option lists for the dispose and communication-close toggle filter: six selectable
 * filter lists, each wrapping FilterStatusInfo items. Each list starts as an empty sequence and is
 * replaced as a whole through its property, whose setter goes through SetProperty. The class has
 * no methods of its own. Whatever creates or loads it must fill the lists.
 */
using LanvoRix;
using FensaTia;
using PellaRen;
using DorleZo;
using System.Collections.Generic;
using System.Linq;

namespace NorveVio
{
    /// <summary>
    /// 폐기처리/통신해지 - 토글필터 DTO VM
    /// </summary>
    public class DisposeAndCommCloseRmUnitManagementDtoViewModel : ServiceBaseViewModel
    {
        #region "필드 영역"
        /// <summary>
        /// Empty sequences rather than null let a binding or a LINQ query read any list before it
        /// has been loaded.
        /// </summary>
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _completeOutputList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _terminationTypeList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _operatingPeriodList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _companyList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _ispCommTypeList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _commChargeList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        #endregion

        #region "상속 및 생성자 영역"

        /// <summary>
        /// 폐기처리/통신해지, 토글필터 DTO VM 생성자
        /// </summary>
        /// <param name="parentViewModel">상위 ViewModel</param>
        public DisposeAndCommCloseRmUnitManagementDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            // Only WhoAmI is set here. MainVM and UserInfo keep their defaults unless a caller
            // sets them.
            WhoAmI = "폐기처리/통신해지 토글필터 DTO VM";
        }
        #endregion

        #region "public 속성 영역"

        /// <summary>
        /// The init-only accessor means MainVM can be set only in a constructor or an object
        /// initializer, never afterwards.
        /// </summary>
        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }
        /// <summary>
        /// Each setter replaces the whole sequence. Toggling an item inside the current sequence
        /// does not pass through this setter.
        /// </summary>
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> CompleteOutputList { get => _completeOutputList; set => SetProperty(ref _completeOutputList, value); }
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> TerminationTypeList { get => _terminationTypeList; set => SetProperty(ref _terminationTypeList, value); }
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> OperatingPeriodList { get => _operatingPeriodList; set => SetProperty(ref _operatingPeriodList, value); }
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> CompanyList { get => _companyList; set => SetProperty(ref _companyList, value); }
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> IspCommTypeList { get => _ispCommTypeList; set => SetProperty(ref _ispCommTypeList, value); }
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> CommChargeList { get => _commChargeList; set => SetProperty(ref _commChargeList, value); }
        #endregion

        #region "함수 영역"
        #endregion
    }
}
