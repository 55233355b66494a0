using LanvoRix;
using FensaTia;
using PellaRen;
using DorleZo;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace NorveVio
{
    /// <summary>
    /// 유지관리>업무관리 게시판의 통합조회 필터
    /// </summary>
    public class BusinessManagementNoticeBoardToggleFilterDtoViewModel : ServiceBaseViewModel
    {
        /// <summary>
        /// 업무종류 필터 (진행중 상태)
        /// </summary>
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _waitingByTypeStatusList = [];
        /// <summary>
        /// 업무종류 필터 (진행중 상태)
        /// </summary>
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> WaitingByTypeStatusList
        {
            // The setter replaces the whole sequence, so item changes made inside an existing list
            // raise no notification from this property.
            get => _waitingByTypeStatusList;
            set => SetProperty(ref _waitingByTypeStatusList, value);
        }

        /// <summary>
        /// 요청대상자 필터 (진행중 상태)
        /// </summary>
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _waitingByRequestTargetStatusList = [];
        /// <summary>
        /// 요청대상자 필터 (진행중 상태)
        /// </summary>
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> WaitingByRequestTargetStatusList
        {
            get => _waitingByRequestTargetStatusList;
            set => SetProperty(ref _waitingByRequestTargetStatusList, value);
        }


        /// <summary>
        /// 업무종류 필터 (완료 상태)
        /// </summary>
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _processingByTypeStatusList = [];
        /// <summary>
        /// 업무종류 필터 (완료 상태)
        /// </summary>
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> ProcessingByTypeStatusList
        {
            // Despite the field name, the summary describes these lists as the completed-state
            // group, as opposed to the in-progress group above.
            get => _processingByTypeStatusList;
            set => SetProperty(ref _processingByTypeStatusList, value);
        }

        /// <summary>
        /// 요청대상자 필터 (완료 상태)
        /// </summary>
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _processingByRequestTargetStatusList = [];
        /// <summary>
        /// 요청대상자 필터 (완료 상태)
        /// </summary>
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> ProcessingByRequestTargetStatusList
        {
            get => _processingByRequestTargetStatusList;
            set => SetProperty(ref _processingByRequestTargetStatusList, value);
        }

        /// <summary>
        /// Nothing is populated here; the filter lists stay empty until a caller assigns them.
        /// </summary>
        public BusinessManagementNoticeBoardToggleFilterDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "유지관리/업무관리 게시판 통합조회 토글 필터   DTO VM";

        }


        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);

        }

        public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
    }

}
