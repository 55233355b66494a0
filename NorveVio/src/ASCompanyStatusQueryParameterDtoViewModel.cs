using LanvoRix;
using BelraRia;

using FensaTia;
using FensaTia.Localization;


using DorleZo;

using NorveVio.Views;

using CommunityToolkit.Mvvm.Input;


using System.Threading.Tasks;
using System.Windows.Input;

namespace NorveVio
{
    /// <summary>
    /// AS업체 설정현황 on / off 조회 파라미터 VM
    /// </summary>
    public class ASCompanyStatusQueryParameterDtoViewModel : ServiceBaseViewModel
    {
        /// <summary>
        /// 선택 프로젝트 아이디
        /// </summary>
        private int _selectedProjectId;

        /// <summary>
        /// 프로젝트모드 시 선택한 프로젝트-회사 엔터티 아이디
        /// </summary>
        private int _selectedProjectCompanyMapId;

        /// <summary>
        /// 프로젝트 -ALL 모드 여부
        /// </summary>
        private bool _isProjectAllSelected;

        /// <summary>
        /// 회사 -ALL 모드 여부
        /// </summary>
        private bool _isCompanyAllSelected;

        /// <summary>
        /// 조회필터 VM
        /// </summary>
        private QueryFilterByASCompanyStatusViewModel _queryFilterVM;

        /// <summary>
        /// 토글필터 VM
        /// </summary>
        private ASCompanyStatusToggleFilterDtoViewModel _toggleFilterVM;

        private bool _isAllSearch;

        /// <summary>
        /// Both child view models are created here, so QueryFilterVM is never null once
        /// construction ends; the command setters below rely on that and do not check for null.
        /// </summary>
        public ASCompanyStatusQueryParameterDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "AS업체 설정현황 조회 필터  DTO VM";

            #region 조회필터

            // At this point the backing field is always still null, so a new query filter view
            // model is always created, with this instance as its parent.
            if (null == QueryFilterVM)
                QueryFilterVM = new QueryFilterByASCompanyStatusViewModel(this);

            #endregion

            #region 토글 필터

            // Likewise always true during construction, so the toggle filter view model is always
            // created here, with this instance as its parent.
            if (null == ToggleFilterVM)
                ToggleFilterVM = new ASCompanyStatusToggleFilterDtoViewModel(this);

            #endregion
        }

        /// <summary>
        /// 선택 프로젝트 아이디 (프로젝트 모드 일 때만 유효)
        /// </summary>
        public int SelectedProjectId
        {
            get => _selectedProjectId;
            set => SetProperty(ref _selectedProjectId, value);
        }

        /// <summary>
        /// 프로젝트모드 시 선택한 프로젝트-회사 엔터티 아이디
        /// </summary>
        public int SelectedProjectCompanyMapId
        {
            get => _selectedProjectCompanyMapId;
            set => SetProperty(ref _selectedProjectCompanyMapId, value);
        }

        /// <summary>
        /// 프로젝트 -ALL 모드 여부
        /// </summary>
        public bool IsProjectAllSelected
        {
            get => _isProjectAllSelected;
            set => SetProperty(ref _isProjectAllSelected, value);
        }

        /// <summary>
        /// 회사 -ALL 모드 여부
        /// </summary>
        public bool IsCompanyAllSelected
        {
            get => _isCompanyAllSelected;
            set => SetProperty(ref _isCompanyAllSelected, value);
        }

        /// <summary>
        /// 조회 필터 VM 
        /// </summary>
        public QueryFilterByASCompanyStatusViewModel QueryFilterVM
        {
            get => _queryFilterVM;
            set => SetProperty(ref _queryFilterVM, value);
        }

        /// <summary>
        /// 토글 필터 VM
        /// </summary>
        public ASCompanyStatusToggleFilterDtoViewModel ToggleFilterVM
        {
            get => _toggleFilterVM;
            set => SetProperty(ref _toggleFilterVM, value);
        }

        /// <summary>
        /// ALL 조회 구분
        /// </summary>
        public bool IsAllSearch
        {
            get => _isAllSearch;
            set => SetProperty(ref _isAllSearch, value);
        }

        /// <summary>
        /// 조회 Command
        /// </summary>
        private ICommand _queryCommand;

        /// <summary>
        /// 엑셀 내보내기 Command
        /// </summary>
        private ICommand _excelExportCommand;

        /// <summary>
        /// 조회 Command ICommand
        /// </summary>
        public ICommand QueryCommand
        {
            get => _queryCommand;
            set
            {
                // SetProperty returns false when the same command instance is assigned again, so
                // it is forwarded to the query filter only when it actually changes. The filter
                // then ends up holding the same command instance as this object.
                if (SetProperty(ref _queryCommand, value))
                    QueryFilterVM.QueryCommand = _queryCommand;
            }
        }


        /// <summary>
        /// 엑셀 내보내기 ICommand
        /// </summary>
        public ICommand ExcelExportCommand
        {
            get => _excelExportCommand;
            set
            {
                // The export command is forwarded the same way. Reassigning the same instance
                // leaves the query filter untouched.
                if (SetProperty(ref _excelExportCommand, value))
                    QueryFilterVM.ExcelExportCommand = _excelExportCommand;
            }
        }

        /// <summary>
        /// 뷰모델 초기화
        /// </summary>
        /// <param name="caller"></param>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// 비동기 뷰모델 로딩
        /// </summary>
        /// <param name="loadParam"></param>
        /// <param name="caller"></param>
        /// <returns></returns>
        public override Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
    }
}
