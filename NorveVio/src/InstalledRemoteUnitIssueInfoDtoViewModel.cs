using LanvoRix;
using FensaTia;
using PellaRen;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace NorveVio
{
    /// <summary>
    /// 이미 사용중인 원격단말기 이상여부 DTO ViewModel
    /// </summary>
    public class InstalledRemoteUnitIssueInfoDtoViewModel : ServiceBaseViewModel
    {

        /// <summary>
        /// 이상여부 (기존 등록된 수용가가 다른 경우)
        /// </summary>
        private bool _hasIssue;
        /// <summary>
        /// 이상여부 (기존 등록된 수용가가 다른 경우)
        /// </summary>
        public bool HasIssue
        {
            get => _hasIssue;
            set => SetProperty(ref _hasIssue, value);
        }

        /// <summary>
        /// 이미 설치된 수용가 정보
        /// </summary>
        private InstalledSuyonggaInfoDtoViewModel _installedSuyonggaInfo;
        /// <summary>
        /// 이미 설치된 수용가 정보
        /// </summary>
        public InstalledSuyonggaInfoDtoViewModel InstalledSuyonggaInfo
        {
            get =>_installedSuyonggaInfo;
            set => SetProperty(ref _installedSuyonggaInfo, value);
        }

        public InstalledRemoteUnitIssueInfoDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "다른수용가에서 사용중인 단말기 확인 이상여부  DTO VM";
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
