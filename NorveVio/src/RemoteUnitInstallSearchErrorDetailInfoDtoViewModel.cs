/*
 * Groups the detail objects that explain a failed remote-unit registration search, with one each
 * for unregistered-unit use, installed-unit use and other errors. All three children are nullable
 * and start null. This class neither creates them nor passes parentViewModel to them, so whoever
 * fills this object decides which are present. Readers must check each child for null before
 * reading its fields.
 */
using FensaTia;
using System.Threading.Tasks;

namespace NorveVio
{
    public class RemoteUnitInstallSearchErrorDetailInfoDtoViewModel : ServiceBaseViewModel
    {
        /// <summary>
        /// A null child here cannot be told apart from one that was never assigned; the class keeps
        /// no separate marker.
        /// </summary>
        private UnregisteredRemoteUnitIssueInfoDtoViewModel? _unregisteredRmUnitIssue;
        private InstalledRemoteUnitIssueInfoDtoViewModel? _installedRmUnitIssue;
        private OtherErrorIssueInfoDtoViewModel? _otherErrorIssue;

        public RemoteUnitInstallSearchErrorDetailInfoDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "단말등록 실패 세부 정보 DTO VM";
        }

        /// <summary>
        /// 미등록 단말기 사용확인 이상여부 상세
        /// </summary>
        public UnregisteredRemoteUnitIssueInfoDtoViewModel? UnregisteredRmUnitIssue
        {
            get => _unregisteredRmUnitIssue;
            set => SetProperty(ref _unregisteredRmUnitIssue, value);
        }
        /// <summary>
        /// 설치 단말기 사용확인 이상여부 상세
        /// </summary>
        public InstalledRemoteUnitIssueInfoDtoViewModel? InstalledRmUnitIssue
        {
            get => _installedRmUnitIssue;
            set => SetProperty(ref _installedRmUnitIssue, value);
        }
        /// <summary>
        /// 기타 이상여부 상세
        /// </summary>
        public OtherErrorIssueInfoDtoViewModel? OtherErrorIssue
        {
            get => _otherErrorIssue;
            set => SetProperty(ref _otherErrorIssue, value);
        }

        /// <summary>
        /// Only delegates to the base; the three children are not initialized here.
        /// </summary>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
    }
}
