/*
 * Non-generic base for the function menu view models. It tracks whether the menu is open, exposes
 * a lazily built command that closes it, and holds the action and bookmark commands with their
 * parameters, which the generic subclass assigns. The generic subclass reads the bookmark limit
 * constant when it rebuilds its bookmark list. Initialization and loading pass through to the
 * service base unchanged.
 */
using LanvoRix;
using CommunityToolkit.Mvvm.Input;
using System.Threading.Tasks;
using System.Windows.Input;

namespace FensaTia
{
    public class BaseFunctionMenuViewModel : ServiceBaseViewModel
    {
        /// <summary>
        /// Upper bound on bookmarked entries; once the list holds this many, any further entry has
        /// its bookmark flag cleared during initialization.
        /// </summary>
        protected const int _maxBookMarkItemNum = 8;

        #region 멤버 변수

        private bool        _isMenuOpen;

        #region IRelayCommand

        private ICommand?   _menuCloseCommand;
        private ICommand?   _menuActionCommand;
        private object?     _menuActionCommandParameter;
        private ICommand?   _bookMarkCommand;
        private object?     _bookMarkCommandParameter;

        #endregion // IRelayCommand

        #endregion // 멤버 변수

        #region Constructor

        public BaseFunctionMenuViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
        }

        #endregion // Constructor

        #region 프로퍼티 처리

        public bool IsMenuOpen
        {
            get => _isMenuOpen; set => SetProperty(ref _isMenuOpen, value);
        }

        #region IRelayCommand

        /// <summary>
        /// MenuCloseCommand - Monitoring Menu 닫기
        /// </summary>
        public ICommand MenuCloseCommand
        {
            get
            {
                // Created on first read and reused afterward. It ignores its parameter and only
                // sets IsMenuOpen to false, which raises a change notification if the menu was
                // open.
                return _menuCloseCommand ??= new RelayCommand<object>(_ => { IsMenuOpen = false; });
            }
        }

        public ICommand? MenuActionCommand
        {
            get => _menuActionCommand;
            set => SetProperty(ref _menuActionCommand, value);
        }
        public object? MenuActionCommandParameter
        {
            get => _menuActionCommandParameter;
            set => SetProperty(ref _menuActionCommandParameter, value);
        }

        public ICommand? BookMarkCommand
        {
            get => _bookMarkCommand;
            set => SetProperty(ref _bookMarkCommand, value);
        }
        public object? BookMarkCommandParameter
        {
            get => _bookMarkCommandParameter;
            set => SetProperty(ref _bookMarkCommandParameter, value);
        }
        #endregion // IRelayCommand

        #endregion // 프로퍼티 처리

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
