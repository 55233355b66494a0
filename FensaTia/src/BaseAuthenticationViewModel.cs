/*
 * Holds a user ID and password as bindable properties, each change raising a notification through
 * SetProperty; initialization and loading pass straight to the service base class along with the
 * caller's member name.
 */
using System.ComponentModel.DataAnnotations;

namespace FensaTia
{
    public class BaseAuthenticationViewModel : ServiceBaseViewModel
    {
        private string? _userID;
        private string? _userPassword;

        public BaseAuthenticationViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {

        }

        /// <summary>
        /// Only UserID carries the Required annotation; UserPassword has none.
        /// </summary>
        [Required]
        public string? UserID
        {
            get => _userID;
            set => SetProperty(ref _userID, value);
        }
        public string? UserPassword
        {
            get => _userPassword;
            set => SetProperty(ref _userPassword, value);
        }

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
