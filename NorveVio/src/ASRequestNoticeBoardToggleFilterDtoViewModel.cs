using FensaTia;
using PellaRen;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace NorveVio
{
    /// <summary>
    /// 유지관리/AS요청관리 게시판 통합조회 토글 필터   DTO VM
    /// </summary>
    public class ASRequestNoticeBoardToggleFilterDtoViewModel : ServiceBaseViewModel
    {
        #region [MEMBER VARIABLE]

        /// <summary>
        /// (대기) 보낸쪽 상태 목록
        /// </summary>
        private IEnumerable<SelectableItemViewModel<ItemStatusInfo>> _waitingByRequestTypeStatusList = Enumerable.Empty<SelectableItemViewModel<ItemStatusInfo>>();

        /// <summary>
        /// (대기) 받는쪽 상태 목록
        /// </summary>
        private IEnumerable<SelectableItemViewModel<ItemStatusInfo>> _waitingByRequestTargetStatusList = Enumerable.Empty<SelectableItemViewModel<ItemStatusInfo>>();

        /// <summary>
        /// (처리완료) 받는쪽 상태 목록
        /// </summary>
        private IEnumerable<CompanyFilterStatusInfo> _processingResultByRequestTargetStatusRawList = Enumerable.Empty<CompanyFilterStatusInfo>();

        /// <summary>
        /// (처리완료) 받는쪽 상태 목록
        /// </summary>
        private IEnumerable<SelectableItemViewModel<IEnumerable<SelectableItemViewModel<FilterStatusInfo>>>> _processingResultByRequestTargetStatusList = Enumerable.Empty<SelectableItemViewModel<IEnumerable<SelectableItemViewModel<FilterStatusInfo>>>>();

        /// <summary>
        /// (처리완료) AS유형:AS대기 받는쪽 상태 목록
        /// </summary>
        private IEnumerable<SelectableItemViewModel<ItemStatusInfo>> _processingResultByRequestTargetStatusOnAsStatusStandByList = Enumerable.Empty<SelectableItemViewModel<ItemStatusInfo>>();

        /// <summary>
        /// 결과코드 항목 목록
        /// </summary>
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _replyReasonFilterList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();

        /// <summary>
        /// 처리상태 항목 목록
        /// </summary>
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _replyProcessFilterList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();

        /// <summary>
        /// 처리기간 항목 목록
        /// </summary>
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _completePeriodFilterList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();

        #endregion

        #region [CONSTRUCTOR/DESTRUCTOR]

        /// <summary>
        /// 유지관리/AS요청관리 게시판 통합조회 토글 필터
        /// </summary>
        /// <param name="parentViewModel"></param>
        public ASRequestNoticeBoardToggleFilterDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            // This label is the text by which this view model names itself to the base view model;
            // it has no effect on the filters.
            WhoAmI = "유지관리/AS요청관리 게시판 통합조회 토글 필터   DTO VM";
        }

        #endregion

        #region [Property]

        /// <summary>
        /// (대기) 보낸쪽 상태 목록
        /// </summary>
        public IEnumerable<SelectableItemViewModel<ItemStatusInfo>> WaitingByRequestTypeStatusList
        {
            // All list properties start as empty sequences rather than null, so bindings and LINQ
            // over them can enumerate before anything is loaded.
            get => _waitingByRequestTypeStatusList;
            // Change notification fires only when a whole new sequence is assigned. Toggling an
            // item inside the list, or adding to the list, raises nothing here, so callers must
            // assign a new sequence to refresh dependants.
            set => SetProperty(ref _waitingByRequestTypeStatusList, value);
        }

        /// <summary>
        /// (대기) 받는쪽 상태 목록
        /// </summary>
        public IEnumerable<SelectableItemViewModel<ItemStatusInfo>> WaitingByRequestTargetStatusList
        {
            get => _waitingByRequestTargetStatusList;
            set => SetProperty(ref _waitingByRequestTargetStatusList, value);
        }

        /// <summary>
        /// (처리완료) 받는쪽 상태 목록
        /// </summary>
        public IEnumerable<CompanyFilterStatusInfo> ProcessingResultByRequestTargetStatusRawList
        {
            // The raw company status list and the grouped list below are stored separately.
            // Setting this one does not rebuild ProcessingResultByRequestTargetStatusList; whoever
            // loads the raw data must also assign the grouped list.
            get => _processingResultByRequestTargetStatusRawList;
            set => SetProperty(ref _processingResultByRequestTargetStatusRawList, value);
        }

        /// <summary>
        /// (처리완료) 받는쪽 상태 목록
        /// </summary>
        public IEnumerable<SelectableItemViewModel<IEnumerable<SelectableItemViewModel<FilterStatusInfo>>>> ProcessingResultByRequestTargetStatusList
        {
            // This is two levels of selection. Each outer item wraps a whole inner list of
            // selectable statuses, so an outer check and its inner checks are separate flags that
            // this class does not keep in step.
            get => _processingResultByRequestTargetStatusList;
            set => SetProperty(ref _processingResultByRequestTargetStatusList, value);
        }

        /// <summary>
        /// (처리완료) AS유형:AS대기 받는쪽 상태 목록
        /// </summary>
        public IEnumerable<SelectableItemViewModel<ItemStatusInfo>> ProcessingResultByRequestTargetStatusOnAsStatusStandByList
        {
            get => _processingResultByRequestTargetStatusOnAsStatusStandByList;
            set => SetProperty(ref _processingResultByRequestTargetStatusOnAsStatusStandByList, value);
        }

        /// <summary>
        /// 결과코드 항목 목록
        /// </summary>
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> ReplyReasonFilterList
        {
            get => _replyReasonFilterList;
            set => SetProperty(ref _replyReasonFilterList, value);
        }

        /// <summary>
        /// 처리상태 항목 목록
        /// </summary>
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> ReplyProcessFilterList
        {
            get => _replyProcessFilterList;
            set => SetProperty(ref _replyProcessFilterList, value);
        }

        /// <summary>
        /// 처리기간 항목 목록
        /// </summary>
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> CompletePeriodFilterList
        {
            get => _completePeriodFilterList;
            set => SetProperty(ref _completePeriodFilterList, value);
        }

        #endregion

        #region [METHOD]

        /// <summary>
        /// ViewModel 이 생성된 후 최초 1회 수행됨
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            // Nothing is added to the base initialisation here; the lists are filled from outside
            // through the setters.
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// 호출자매개변수 데이터를 사용하여 비동기 작업을 수행합니다.
        /// </summary>
        /// <param name="loadParam">외부에서 로드함수에 전달 요청된 매개변수 object 타입</param>
        /// <param name="caller">호출자</param>
        /// <remarks>
        /// <seealso cref="FensaTia.ServiceBaseViewModel.LoadAsync"/>
        /// </remarks>
        /// <returns>
        /// A <see cref="Task"/> that represents the asynchronous operation.
        /// </returns>
        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            // Loading is left to the base; loadParam is not read by this class.
            await base.LoadAsync(loadParam, caller);
        }

        #endregion
    }
}
