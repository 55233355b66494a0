/*
 * Holds the filter for the meter work result history query. It covers which kind of date the range
 * applies to, and two fault-reason choices drawn from common code lists on the main view model.
 * The constructor fixes the date mode and offers every date kind except NONE, defaulting to 처리일.
 * It then fills each reason list with one shared "-----" dummy entry followed by the main view
 * model's codes, and selects the dummy. Initialisation and loading go straight to the base class.
 */
using LanvoRix;
using System;

using System.Collections.ObjectModel;
using System.Linq;
using FensaTia;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace NorveVio
{
    /// <summary>
    /// 계량기 작업결과 이력 조회 필터 DTO ViewModel 클래스 입니다.
    /// </summary>
    public class QueryFilterByMeterUnitWorkResultHistoryDtoViewModel : QueryFilterBaseDtoViewModel
    {

        #region [01.생성자]  

        public QueryFilterByMeterUnitWorkResultHistoryDtoViewModel(ViewModelBase? parentViewModel = null) :
            base(
                2020,
                2035,
                1,
                12,
                parentViewModel: parentViewModel)
        {
            this.WhoAmI = "계량기 작업결과이력 조회필터 DTO  VM";
            QueryFilterGroup = QueryFilterGroupType.DATETIME_BEGIN_END_WITH_WORKTYPE_DATE_AND_WORKER;

            // ReqDateType.NONE is left out so the user can only pick a real date kind; the default
            // below must be one of the remaining values.
            ReqDateTypeList = Enum.GetValues<ReqDateType>().Where(c => c != ReqDateType.NONE);
            SelectedReqDateType = ReqDateType.처리일;

            UseDateFixed = true;

            // Must be assigned before the reason lists below, which read their codes from it.
            MainVM = ViewModelMain.Instance;

            // A single dummy instance goes into both lists, so the same object heads each one; it
            // carries IsDummy = true and MstIndex NONE.
            CommonCodeInfoDtoViewModel CommonCodeDummyItem = new CommonCodeInfoDtoViewModel()
            {
                MstType = (int)MstType.직접입력,
                MstIndex = CommonIndex.NONE,
                MstName = "-----",
                MstDisplayName = "-----",
                IsDummy = true,
            };

            //작업중(By 계량기) 사유 필터용 공통코드 목록 초기화 
            {
                // A fresh collection replaces any earlier one, so the dummy always sits at index
                // 0, ahead of the codes from MainVM.
                FaultReasonHandleOnMeterUnitList = [];

                FaultReasonHandleOnMeterUnitList.Add(CommonCodeDummyItem);
                FaultReasonHandleOnMeterUnitList.AddRange(MainVM.CommonCodeByAsFaultReasonHandleByMeterFilterList);

                // First() cannot throw here because the dummy was just added, so the filter starts
                // on the dummy entry.
                SelectedFaultReasonHandleOnMeterUnit = FaultReasonHandleOnMeterUnitList.First();
            }


            //불시 계량기 교체 사유 필터용 공통코드 목록 초기화 
            {
                FaultReasonOnMeterUnitList = [];

                FaultReasonOnMeterUnitList.Add(CommonCodeDummyItem);
                // The codes come from a different MainVM list than the one used for the first
                // list.
                FaultReasonOnMeterUnitList.AddRange(MainVM.CommonCodeByAsFaultReasonOnMeterFilterUnitList);

                SelectedFaultReasonOnMeterUnitList = FaultReasonOnMeterUnitList.First();
            }
        }

        #endregion [01.생성자]  

        #region [07.의존성 주입 속성]

        public ViewModelMain MainVM { get; init; }
        #endregion [07.의존성 주입 속성]

        #region [11.Input 속성]
        /// <summary>
        /// The date kinds offered for selection; the constructor fills it with every ReqDateType
        /// except NONE.
        /// </summary>
        private IEnumerable<ReqDateType> _reqDateTypeList;
        public IEnumerable<ReqDateType> ReqDateTypeList
        {
            get => _reqDateTypeList;
            set => SetProperty(ref _reqDateTypeList, value);
        }
        private ReqDateType _selectedReqDateType;
        /// <summary>
        /// The kind of date the range is applied to; the constructor sets it to 처리일.
        /// </summary>
        public ReqDateType SelectedReqDateType
        {
            get => _selectedReqDateType;
            set => SetProperty(ref _selectedReqDateType, value);
        }
        #endregion [11.Input 속성]

        #region [12.Output 속성]
        private string _registUser;
        /// <summary>
        /// Not assigned anywhere in this class.
        /// </summary>
        public string RegistUser
        {
            get => _registUser;
            set => SetProperty(ref _registUser, value);
        }
        /// <summary>
        /// 작업중(By 계량기) 사유 필터링을 위한 공통코드 목록
        /// </summary>
        private ObservableCollection<CommonCodeInfoDtoViewModel>? _faultReasonHandleOnMeterUnitList;
        public ObservableCollection<CommonCodeInfoDtoViewModel>? FaultReasonHandleOnMeterUnitList
        {
            get => _faultReasonHandleOnMeterUnitList;
            set => SetProperty(ref _faultReasonHandleOnMeterUnitList, value);
        }
        private CommonCodeInfoDtoViewModel? _selectedFaultReasonHandleOnMeterUnit;
        /// <summary>
        /// Starts on the dummy entry set by the constructor.
        /// </summary>
        public CommonCodeInfoDtoViewModel? SelectedFaultReasonHandleOnMeterUnit
        {
            get => _selectedFaultReasonHandleOnMeterUnit;
            set => SetProperty(ref _selectedFaultReasonHandleOnMeterUnit, value);
        }
        /// <summary>
        /// 불시 계량기 교체 사유 필터링을 위한 공통코드 목록
        /// </summary>
        private ObservableCollection<CommonCodeInfoDtoViewModel>? _faultReasonOnMeterUnitList;
        public ObservableCollection<CommonCodeInfoDtoViewModel>? FaultReasonOnMeterUnitList
        {
            get => _faultReasonOnMeterUnitList;
            set => SetProperty(ref _faultReasonOnMeterUnitList, value);
        }
        private CommonCodeInfoDtoViewModel? _selectedFaultReasonOnMeterUnitList;
        /// <summary>
        /// Holds the one item chosen from FaultReasonOnMeterUnitList and starts on the dummy entry.
        /// </summary>
        public CommonCodeInfoDtoViewModel? SelectedFaultReasonOnMeterUnitList
        {
            get => _selectedFaultReasonOnMeterUnitList;
            set => SetProperty(ref _selectedFaultReasonOnMeterUnitList, value);
        }
        #endregion [12.Output 속성] 

        #region [21.화면 초기화 메서드] 

        /// <summary>
        /// Adds nothing to the base initialisation.
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        #endregion [21.화면 초기화 메서드]

        #region [31.데이터 로딩 메서드] 

        /// <summary>
        /// Loading is passed unchanged to the base class.
        /// </summary>
        public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
        #endregion [31.데이터 로딩 메서드]  
    }
}
