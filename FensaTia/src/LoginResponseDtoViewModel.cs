/*
 * Carries the data of a login response for binding: a token, a message, the user's information and
 * three menu lists, each exposed through a property whose setter goes through SetProperty. Nothing
 * here fills in or checks these values, and the initialise and load overrides only forward to the
 * base class.
 */
using LanvoRix;
using System.Collections.ObjectModel;
using System.Timers;

namespace FensaTia
{
    /// <summary>
    /// 로그인 응답 Dto ViewModel
    /// </summary>
    public class LoginResponseDtoViewModel : ServiceBaseViewModel
    {
        private UserInfoViewModel _userInfo;
        /// <summary>
        /// The three list fields start null, unlike the string fields, which start empty, so
        /// readers must handle a list that was never assigned.
        /// </summary>
        private ObservableCollection<MenuTemplateInfoDtoViewModel> _allowedMenuTemplateList;
        private ObservableCollection<MenuInfoDtoViewModel> _favoritesMenuList;
        private ObservableCollection<MenuInfoDtoViewModel> _allMenuList;
        private string _loginToken = "";
        /// <summary>
        /// Starts empty rather than null, so string handling or binding before a response arrives
        /// sees an empty message.
        /// </summary>
        private string _loginMessage = "";

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="parentViewModel">부모ViewModel</param>
        public LoginResponseDtoViewModel(ViewModelBase parentViewModel = null)
            : base(parentViewModel)
        {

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
        /// 로그인 메세지 (로그인 실패시 사유)
        /// </summary>
        public string LoginMessage
        {
            get => _loginMessage;
            set
            {
                SetProperty(ref _loginMessage, value);
            }
        }

        /// <summary>
        /// 사용자정보
        /// </summary>
        public UserInfoViewModel UserInfo
        {
            get => _userInfo;
            set
            {
                SetProperty(ref _userInfo, value);
            }
        }

        /// <summary>
        /// 허용된 메뉴 분류 목록
        /// </summary>
        public ObservableCollection<MenuTemplateInfoDtoViewModel> AllowedMenuTemplateList
        {
            get => _allowedMenuTemplateList;
            set
            {
                // Assigning a new collection notifies for this property; adding to the existing
                // collection notifies only through the collection itself.
                SetProperty(ref _allowedMenuTemplateList, value);
            }
        }

        /// <summary>
        /// 즐겨찾기 메뉴
        /// </summary>
        public ObservableCollection<MenuInfoDtoViewModel> FavoritesMenuList
        {
            get => _favoritesMenuList;
            set
            {
                SetProperty(ref _favoritesMenuList, value);
            }
        }

        /// <summary>
        /// 모든 메뉴
        /// </summary>
        public ObservableCollection<MenuInfoDtoViewModel> AllMenuList
        {
            get => _allMenuList;
            set
            {
                SetProperty(ref _allMenuList, value);
            }
        }

        /// <summary>
        /// 화면 초기 세팅값을 로드
        /// </summary>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            // Passing caller through keeps the name that CallerMemberName captured at the original
            // call site instead of this override's own name.
            base.InitiaizeVM(caller);

        }

        /// <summary>
        /// 화면에서 필요한 정보를 로드
        /// </summary>
        /// <param name="loadParam">로드시 필요 파라미터</param>
        public override async Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            // Forwards in the same way as the initialise override, and any failure from the
            // awaited base task reaches the caller.
            await base.LoadAsync(loadParam, caller);
        }
    }
}
