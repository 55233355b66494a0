/*
 * Provides a bindable item for a system message that pairs a display name with a
 * SystemMessageItem. A generic subclass adds a payload of any type. The lifecycle overrides
 * forward to the base class and pass on the caller name.
 */
using LanvoRix;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace FensaTia
{
    /// <summary>
    /// SystemMessageItem > 공용 시스템 메시지 항목을 다루는 공통 VM 타입 : simple
    /// </summary>
    public class SystemMessageItemViewModel : ServiceBaseViewModel
    {
        public SystemMessageItemViewModel(string displayName, ViewModelBase? parentViewModel = null) : this(parentViewModel)
        {
            DisplayName = displayName;
        }

        /// <summary>
        /// This constructor is private, so every instance is created through the public constructor
        /// and always gets a display name and a WhoAmI label.
        /// </summary>
        private SystemMessageItemViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "공용 시스템 메시지 항목 정보 VM";
        }

        public string DisplayName
        {
            get => _displayName;
            set => SetProperty(ref _displayName, value);
        }
        private string _displayName;

        public SystemMessageItem MessageItem
        {
            get => _messageItem;
            set => SetProperty(ref _messageItem, value);
        }
        private SystemMessageItem _messageItem;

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

    /// <summary>
    /// SystemMessageItem > 공용 시스템 메시지 항목을 다루는 공통 VM 타입 : payload
    /// </summary>
    public class SystemMessageItemViewModel<T> : SystemMessageItemViewModel
    {
        public T _payload;

        /// <summary>
        /// payload defaults to default(T), which is null for reference types and 0 for int.
        /// Payload's setter is private, so outside code sets it only through this constructor.
        /// </summary>
        public SystemMessageItemViewModel(string displayName, T payload = default, ViewModelBase? parentViewModel = null) : base(displayName, parentViewModel)
        {
            Payload = payload;
        }

        public T Payload
        {
            get => _payload;
            private set => SetProperty(ref _payload, value);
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
