using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

using LanvoRix;
using FensaTia;
using JalbeNex;

namespace NorveVio
{
    /// <summary>
    /// 수용가 검색 요청 조건 DTO ViewModel
    /// </summary>
    public class SuyonggaSearchRequestConditionDtoViewModel : ServiceBaseViewModel
    {
        /// <summary>
        /// 수용가 검색할 대상 동작 종류
        /// </summary>
        private SuyonggaSearchTargetActionType _searchTargetActionType;
        public SuyonggaSearchTargetActionType SearchTargetActionType
        {
            get => _searchTargetActionType;
            set => SetProperty(ref _searchTargetActionType, value);
        }

        /// <summary>
        /// 사업 ID
        /// </summary>
        private int _projectId;
        public int ProjectId
        {
            get => _projectId;
            set => SetProperty(ref _projectId, value);
        }

        /// <summary>
        /// 사업 참여 업체 연결 ID
        /// </summary>
        private int _projectCompanyMapId;
        public int ProjectCompanyMapId
        {
            get => _projectCompanyMapId;
            set => SetProperty(ref _projectCompanyMapId, value);
        }

        /// <summary>
        /// 수용가 검색 종류
        /// </summary>
        private SuyonggaSearchType _searchType;
        public SuyonggaSearchType SearchType
        {
            get => _searchType;
            set => SetProperty(ref _searchType, value);
        }

        /// <summary>
        /// 수용가 검색어
        /// </summary>
        private string _searchKeyword;
        public string SearchKeyword
        {
            get => _searchKeyword;
            set => SetProperty(ref _searchKeyword, value);
        }

        /// <summary>
        /// 시/군/구 공통 코드 정보
        /// </summary>
        private CommonCodeInfoDtoViewModel _siGunGu;
        public CommonCodeInfoDtoViewModel SiGunGu
        {
            get => _siGunGu;
            set => SetProperty(ref _siGunGu, value);
        }

        /// <summary>
        /// 시/군 코드 - 실제성
        /// </summary>
        public String CityCode => SiGunGu?.MstCode;

        /// <summary>
        /// 페이지 당 레코드 개수
        /// </summary>
        private int _pageRowCount;
        public int PageRowCount
        {
            get => _pageRowCount;
            set => SetProperty(ref _pageRowCount, value);
        }

        /// <summary>
        /// 요청한 페이지 번호
        /// </summary>
        private int _pageIndex = 1;
        public int PageIndex
        {
            get => _pageIndex;
            set => SetProperty(ref _pageIndex, value);
        }

        /// <summary>
        /// 생성자
        /// </summary>
        public SuyonggaSearchRequestConditionDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "수용가 검색 요청 조건  DTO VM";
        }

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
            return;
        }

        public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

    }
}
