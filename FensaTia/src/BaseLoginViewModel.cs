/*
 * Defines two bindable view models on ServiceBaseViewModel: one holds login credentials and the
 * other holds sample fields of several value types. Each property writes its backing field through
 * the base SetProperty. The lifecycle overrides forward to the base class and pass on the caller
 * name.
 */
using LanvoRix;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace FensaTia
{
    public class BaseLoginViewModel : ServiceBaseViewModel
    {
        public BaseLoginViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
        }

        private string? _userID;        // Nullable 선언 

        /// <summary>
        /// The Required attribute only marks UserID for validation code that reads data
        /// annotations. Nothing in this class checks it, and the field starts as null.
        /// </summary>
        [Required]
        public string? UserID
        {
            get => _userID;
            set => SetProperty(ref _userID, value);
        } 

        private string? _userPassword;

        public string? UserPassword
        {
            get => _userPassword;
            set => SetProperty(ref _userPassword, value);
        }


        #region ## 생명주기 ##

        /// <summary>
        /// The compiler fills caller with the calling member's name. Passing it on explicitly keeps
        /// that name, so the base does not receive this override's own name.
        /// </summary>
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

    public class BaseTestItemViewModel : ServiceBaseViewModel
    {
        public BaseTestItemViewModel() : base(null)
        {
        }

        private string _stringItem;
        public string StringItem
        {
            get => _stringItem;
            set => SetProperty(ref _stringItem, value);
        }

        private double _doubleItem;

        public double DoubleItem
        {
            get => _doubleItem;
            set => SetProperty(ref _doubleItem, value);
        }

        /// <summary>
        /// The default is computed once per instance, at construction: it is the construction
        /// moment plus one day, in local time.
        /// </summary>
        private DateTime _dateTimeItem = DateTime.Now.AddDays(1);
        public DateTime DateTimeItem
        {
            get => _dateTimeItem;
            set => SetProperty(ref _dateTimeItem, value);
        }

        /// <summary>
        /// FAIL is the starting value until something sets a result.
        /// </summary>
        private ResultCode _resultCode = ResultCode.FAIL;
        public ResultCode ResultCode
        {
            get => _resultCode;
            set => SetProperty(ref _resultCode, value);
        }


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
