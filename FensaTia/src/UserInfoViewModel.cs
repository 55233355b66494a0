/*
 * Wraps a UserItemInfo as a bindable view model and exposes one shared instance with no parent.
 */
using LanvoRix;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace FensaTia
{
    /// <summary>
    /// UserItemInfo > 공용 객체를 다루는 공통 VM 타입
    /// </summary>
    public class UserInfoViewModel : ServiceBaseViewModel
    {
        #region ## MockInstance 설정 ## 

        /// <summary>
        /// The instance is created on the first read of MockInstance. Every later read returns that
        /// same object, and Lazy's default mode builds it only once even under concurrent access.
        /// </summary>
        private static readonly Lazy<UserInfoViewModel> _mockInstance = new(() =>
        {
            return new UserInfoViewModel();
        });

        public static UserInfoViewModel MockInstance => _mockInstance.Value;

        #endregion

        public UserInfoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
        }

        /// <summary>
        /// UserItemInfo > 선후보 > CommonUtilLibrary.UI User Control 이용
        /// </summary>
        public UserItemInfo UserItem
        {
            get => _userItem;
            set => SetProperty(ref _userItem, value);
        }
        private UserItemInfo _userItem;

        #region ## 생명주기 ##

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        #endregion
    }
}
