/*
 * Carries the outcome of a remote-unit field test: an RmUnitTestResult value plus a short summary
 * and a longer detailed message. The enum field starts at its default value and both messages
 * start null. Nothing here derives the messages from the result, so the code that fills this view
 * model must set all three.
 */
using LanvoRix;
using FensaTia;
using System.Threading.Tasks;

namespace NorveVio
{
    public class RemoteUnitTestResultDetailInfoDtoViewModel : ServiceBaseViewModel
    {
        private RmUnitTestResult _rmUnitTestResult;
        private string? _summaryMessage;
        private string? _detailedMessage;

        /// <summary>
        /// base(parentViewModel) runs before this body sets WhoAmI.
        /// </summary>
        public RemoteUnitTestResultDetailInfoDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "통신시험 결과 세부 정보 DTO VM";
        }

        /// <summary>
        /// 원격단말기 현장시험 결과
        /// </summary>
        public RmUnitTestResult RmUnitTestResult
        {
            get => _rmUnitTestResult;
            set => SetProperty(ref _rmUnitTestResult, value);
        }
        /// <summary>
        /// 현장시험 요약 메시지
        /// </summary>
        public string? SummaryMessage
        {
            get => _summaryMessage;
            set => SetProperty(ref _summaryMessage, value);
        }
        /// <summary>
        /// 현장시험 상세 메시지
        /// </summary>
        public string? DetailedMessage
        {
            get => _detailedMessage;
            set => SetProperty(ref _detailedMessage, value);
        }

        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        /// <summary>
        /// caller is passed through so the base receives the original caller's name.
        /// </summary>
        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
    }
}
