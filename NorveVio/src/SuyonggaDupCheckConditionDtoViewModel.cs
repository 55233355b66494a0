using LanvoRix;
using FensaTia;

namespace NorveVio
{
    /// <summary>
    ///  수용가 중복체크 조건  DTO VM
    /// </summary>
    public class SuyonggaDupCheckConditionDtoViewModel: ServiceBaseViewModel
    {
  		private string _suyPkFull; 

  		private string _jawonCode; 

  		private SuyonggaSearchTargetActionType _searchTargetActionType; 

  		private int _projectId; 

  		private int _projectCompanyMapId; 

  		private SuyonggaSearchType _searchType; 

  		private string _searchKeyword; 

  		private CommonCodeInfoDtoViewModel _siGunGu; 

  		/// <summary>
  		/// Defaults to 0 until a caller sets a row count.
  		/// </summary>
  		private int _pageRowCount; 

  		/// <summary>
  		/// Paging starts at 1, so the first page is index 1, not 0.
  		/// </summary>
  		private int _pageIndex = 1; 

        /// <summary>
        ///  수용가 중복체크 조건  DTO VM 생성자
        /// </summary>
        /// <param name="parentViewModel"></param>
        public SuyonggaDupCheckConditionDtoViewModel(ViewModelBase? parentViewModel = null): base(parentViewModel)
        {
            WhoAmI = "수용가 중복체크 조건  DTO VM";
        }
    
        /// <summary>
        /// Suy pk full
        /// </summary>
		public string SuyPkFull 
		{
			get => _suyPkFull;
			set => SetProperty(ref _suyPkFull, value);
		}

        /// <summary>
        /// 자원코드
        /// </summary>
        public string JawonCode 
		{
			get => _jawonCode;
			set => SetProperty(ref _jawonCode, value);
		}

        /// <summary>
        /// 수용가 검색 대상 액션 타입
        /// </summary>
		public SuyonggaSearchTargetActionType SearchTargetActionType 
		{
			get => _searchTargetActionType;
			set => SetProperty(ref _searchTargetActionType, value);
		}

        /// <summary>
        /// Project identifier
        /// </summary>
		public int ProjectId 
		{
			get => _projectId;
			set => SetProperty(ref _projectId, value);
		}

        /// <summary>
        /// Project company map identifier
        /// </summary>
		public int ProjectCompanyMapId 
		{
			get => _projectCompanyMapId;
			set => SetProperty(ref _projectCompanyMapId, value);
		}

        /// <summary>
        /// 수용가 검색 타입
        /// </summary>
		public SuyonggaSearchType SearchType 
		{
			get => _searchType;
			set => SetProperty(ref _searchType, value);
		}

        /// <summary>
        /// 검색 키워드
        /// </summary>
        public string SearchKeyword 
		{
			get => _searchKeyword;
			set => SetProperty(ref _searchKeyword, value);
		}

        /// <summary>
        /// 시군구
        /// </summary>
		public CommonCodeInfoDtoViewModel SiGunGu 
		{
			get => _siGunGu;
			set => SetProperty(ref _siGunGu, value);
		}
        /// <summary>
        /// City code
        /// </summary>
        public string? CityCode
        {
            // Null whenever no 시군구 is selected; it is read-only and raises no change notice of its
            // own when SiGunGu changes.
            get => SiGunGu?.MstCode;
        }

        /// <summary>
        /// 페이지 행 수
        /// </summary>
        public int PageRowCount 
		{
			get => _pageRowCount;
			set => SetProperty(ref _pageRowCount, value);
		}

        /// <summary>
        /// 페이지 인덱스
        /// </summary>
        public int PageIndex 
		{
			get => _pageIndex;
			set => SetProperty(ref _pageIndex, value);
		}
        /// <summary>
        /// VM 초기화
        /// </summary>
        /// <param name="caller"></param>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Load
        /// </summary>
        /// <param name="loadParam"></param>
        /// <param name="caller"></param>
        /// <returns></returns>
        public override System.Threading.Tasks.Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
    }
}
