/*
 * Groups the two query-parameter view models of the customer link management screen: one for link
 * queries and one for link history. It also holds an IsLinkHistory flag. The constructor creates
 * neither child, so both stay null until a caller assigns them. Their own constructors need a
 * customer site, which this class does not receive.
 */
using FensaTia;
using System.Runtime.CompilerServices;

namespace NorveVio
{
    public class SuyonggaLinkManagementQueryParameterDtoViewModel : ServiceBaseViewModel
    {
        #region 속성

        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// Starts false. Nothing in this class reacts when the flag changes.
        /// </summary>
        bool _isLinkHistory = false;
        public bool IsLinkHistory
        {
            get { return _isLinkHistory; }
            set
            {
                SetProperty(ref _isLinkHistory, value);
            }
        }

        /// <summary>
        /// Not created here. A caller must build it with a customer site and assign it before use.
        /// </summary>
        SuyonggaLinkQueryParameterDtoViewModel _suyonggaLinkQueryParamVM;
        public SuyonggaLinkQueryParameterDtoViewModel SuyonggaLinkQueryParamVM
        {
            get { return _suyonggaLinkQueryParamVM; }
            set
            {
                SetProperty(ref _suyonggaLinkQueryParamVM, value);
            }
        }

        SuyonggaLinkHistoryQueryParameterDtoViewModel _suyonggaLinkHistoryQueryParamVM;
        public SuyonggaLinkHistoryQueryParameterDtoViewModel SuyonggaLinkHistoryQueryParamVM
        {
            get { return _suyonggaLinkHistoryQueryParamVM; }
            set
            {
                SetProperty(ref _suyonggaLinkHistoryQueryParamVM, value);
            }
        }

        #endregion //속성

        #region 생성자/소멸자

        public SuyonggaLinkManagementQueryParameterDtoViewModel(ViewModelBase parentViewModel = default) : base(parentViewModel)
        {
            WhoAmI = "계량기수용가연결관리 조회 파라미터 필터  DTO VM";

            MainVM = ViewModelMain.Instance;
        }

        #endregion //생성자/소멸자

        #region 메서드

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object loadParam = default, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        #endregion //메서드
    }
}
