using FensaTia;
using DorleZo;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace NorveVio
{
    /// <summary>
    /// DTO : 업체별설치현황요약  DTO
    /// </summary>
    public class InstallStatusSummaryByProjectCompanyDtoViewModel : InstallStatusSummaryByProjectDtoViewModel
    {
        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="parentViewModel"></param>
        public InstallStatusSummaryByProjectCompanyDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            // Replaces the name set by the project-level constructor, which has already run and
            // created BuildStatusInfo with its counter reset.
            WhoAmI = "사업별수용가등록관리 - 사업 및 업체별 설치현황 요약 정보  DTO VM";
        }

        /// <summary>
        /// 사업 및 사업자 정보
        /// </summary>
        private ProjectCompanyInfoDtoViewModel _projectCompayInfo;

        /// <summary>
        /// 사업 및 사업자 정보
        /// </summary>
        public ProjectCompanyInfoDtoViewModel ProjectCompayInfo { get => _projectCompayInfo; set => SetProperty(ref _projectCompayInfo, value); }


        /// <summary>
        /// 사업정보에 담긴 전체 단말기수량
        /// </summary>
        private int _remoteUnitCount;

        /// <summary>
        /// 사업정보에 담긴 전체 단말기수량
        /// </summary>
        public int RemoteUnitCount { get => _remoteUnitCount; set => SetProperty(ref _remoteUnitCount, value); }


        /// <summary>
        /// DataContext를 위한 ViewModel초기화
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            // Only forwards; the project-level InitiaizeVM and its base run unchanged.
            base.InitiaizeVM(caller);

        }

        /// <summary>
        /// ViewModelBase -> ServiceViewModelBase 순서로 호출됨
        /// ViewModel 및 화면에 Bind 되는 데이터 로딩
        /// </summary>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // Nothing extra is loaded here; ProjectCompayInfo and RemoteUnitCount stay as assigned
            // by the caller.
            await base.LoadAsync(loadParam, caller);
        }
    }

}
