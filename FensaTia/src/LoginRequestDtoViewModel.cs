using LanvoRix;
using System.Timers;

namespace FensaTia
{
    /// <summary>
    /// 로그인 요청 Dto ViewModel
    /// </summary>
    public class LoginRequestDtoViewModel : ServiceBaseViewModel
    {
        private string _loginId = "";
        private string _loginPassword = "";
        /// <summary>
        /// Token field present on the request as well as the response.
        /// </summary>
        private string _loginToken = "";

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="parentViewModel">부모ViewModel</param>
        public LoginRequestDtoViewModel(ViewModelBase parentViewModel = null)
            : base(parentViewModel)
        {

        }

        /// <summary>
        /// 로그인Id
        /// </summary>
        public string LoginId
        {
            get => _loginId;
            set
            {
                SetProperty(ref _loginId, value);
            }
        }

        
        /// <summary>
        /// 로그인 비밀번호
        /// </summary>
        public string LoginPassword
        {
            get => _loginPassword;
            set
            {
                SetProperty(ref _loginPassword, value);
            }
        }

        /// <summary>
        /// 로그인 토큰
        /// </summary>
        public string LoginToken
        {
            get => _loginToken;
            set
            {
                SetProperty(ref _loginToken, value);
            }
        }

        /// <summary>
        /// 화면 초기 세팅값을 로드
        /// </summary>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);

        }

        /// <summary>
        /// 화면에서 필요한 정보를 로드
        /// </summary>
        /// <param name="loadParam">로드시 필요 파라미터</param>
        public override async Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);
        }
    }
}
