/*
 * Records a single flag telling whether the unregistered-remote-unit use check found an issue.
 */
using FensaTia;
using System.Threading.Tasks;

namespace NorveVio
{
    public class UnregisteredRemoteUnitIssueInfoDtoViewModel : ServiceBaseViewModel
    {
        /// <summary>
        /// A bool field defaults to false, so a freshly built instance reports no issue.
        /// </summary>
        private bool _hasIssue;

        public UnregisteredRemoteUnitIssueInfoDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "미등록 단말기 사용확인 이상여부 DTO VM";
        }

        /// <summary>
        /// 이상여부
        /// </summary>
        public bool HasIssue
        {
            get => _hasIssue;
            set => SetProperty(ref _hasIssue, value);
        }

        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        /// <summary>
        /// Passes caller on so the base gets the original member name.
        /// </summary>
        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
    }
}
