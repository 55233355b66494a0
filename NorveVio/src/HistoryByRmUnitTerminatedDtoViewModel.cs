/*
 * Holds the disposal and termination details of one remote unit, with most stored values paired
 * with an IsChangedBy flag. Dates arrive as strings in the fourteen-character yyyyMMddHHmmss form.
 * DisposalDt and TerminationDt parse them on each read, and IsTerminationBaseDt reports whether a
 * termination string is present. The derived getters keep no state, so every read reflects the
 * current string. The flags are ordinary properties that no setter here touches, so whoever fills
 * the object must set them.
 */
using LanvoRix; 
using FensaTia; 
using EldaVio; 
using PellaRen; 
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace NorveVio { 
    public class HistoryByRmUnitTerminatedDtoViewModel : ServiceBaseViewModel {
        
        private string? _rmUnitKey;
        public string? RmUnitKey 
        { 
            get => _rmUnitKey;
            set => SetProperty(ref _rmUnitKey, value, nameof(RmUnitKey)); 
        }

        /// <summary>
        /// Set independently of RmUnitKey: assigning RmUnitKey does not change this flag, and the
        /// same holds for every IsChangedBy pair below.
        /// </summary>
        private bool _isChangedByRmUnitKey;
        public bool IsChangedByRmUnitKey 
        { 
            get => _isChangedByRmUnitKey;
            set => SetProperty(ref _isChangedByRmUnitKey, value, nameof(IsChangedByRmUnitKey)); 
        }
        
        private string? _disposalBaseDt;
        public string? DisposalBaseDt 
        { 
            get => _disposalBaseDt;
            set => SetProperty(ref _disposalBaseDt, value, nameof(DisposalBaseDt)); 
        }

        private bool _isChangedByDisposalBaseDt;
        public bool IsChangedByDisposalBaseDt 
        { 
            get => _isChangedByDisposalBaseDt;
            set => SetProperty(ref _isChangedByDisposalBaseDt, value, nameof(IsChangedByDisposalBaseDt)); 
        }
        
        /// <summary>
        /// Returns null when DisposalBaseDt is null or empty. Otherwise it parses with a null
        /// format provider, meaning the current culture, and no styles, so the string must match
        /// the pattern exactly with no separators or surrounding spaces.
        /// </summary>
        public DateTime? DisposalDt
        {
            get
            {
                if (!string.IsNullOrEmpty(DisposalBaseDt))
                {
                    // The bool result is not checked. A non-empty string that fails to parse, such
                    // as eight digits with no time part, leaves dateTime at its default, so
                    // DateTime.MinValue is returned rather than null.
                    DateTime.TryParseExact(DisposalBaseDt, "yyyyMMddHHmmss", null, DateTimeStyles.None, out DateTime dateTime);

                    return dateTime; 
                }
                return null;
            } 
        }

        private MngType _disposalMngType;
        public MngType DisposalMngType 
        { 
            get => _disposalMngType;
            set => SetProperty(ref _disposalMngType, value, nameof(DisposalMngType)); 
        }

        private bool _isChangedByDisposalMngType;
        public bool IsChangedByDisposalMngType 
        { 
            get => _isChangedByDisposalMngType;
            set => SetProperty(ref _isChangedByDisposalMngType, value, nameof(IsChangedByDisposalMngType)); 
        }
        
        private string? _disposalMngReason;
        public string? DisposalMngReason 
        { 
            get => _disposalMngReason;
            set => SetProperty(ref _disposalMngReason, value, nameof(DisposalMngReason)); 
        }

        private bool _isChangedByDisposalMngReason;
        public bool IsChangedByDisposalMngReason 
        { 
            get => _isChangedByDisposalMngReason;
            set => SetProperty(ref _isChangedByDisposalMngReason, value, nameof(IsChangedByDisposalMngReason)); 
        }
        
        private string? _disposalMngNote;
        public string? DisposalMngNote 
        { 
            get => _disposalMngNote;
            set => SetProperty(ref _disposalMngNote, value, nameof(DisposalMngNote)); 
        }

        private bool _isChangedByDisposalMngNote;
        public bool IsChangedByDisposalMngNote 
        { 
            get => _isChangedByDisposalMngNote;
            set => SetProperty(ref _isChangedByDisposalMngNote, value, nameof(IsChangedByDisposalMngNote)); 
        }
        
        /// <summary>
        /// Holds the user data recorded for the disposal entry; kept as a whole object, not an id.
        /// </summary>
        private UserBasicData? _disposalRegisterUserInfo;
        public UserBasicData? DisposalRegisterUserInfo 
        { 
            get => _disposalRegisterUserInfo;
            set => SetProperty(ref _disposalRegisterUserInfo, value, nameof(DisposalRegisterUserInfo)); 
        }

        private bool _isChangedByDisposalRegisterUserInfo;
        public bool IsChangedByDisposalRegisterUserInfo 
        { 
            get => _isChangedByDisposalRegisterUserInfo;
            set => SetProperty(ref _isChangedByDisposalRegisterUserInfo, value, nameof(IsChangedByDisposalRegisterUserInfo)); 
        }
        
        private string? _terminationBaseDt;
        public string? TerminationBaseDt 
        { 
            get => _terminationBaseDt;
            set => SetProperty(ref _terminationBaseDt, value, nameof(TerminationBaseDt)); 
        }

        private bool _isChangedByTerminationBaseDt;
        public bool IsChangedByTerminationBaseDt 
        { 
            get => _isChangedByTerminationBaseDt;
            set => SetProperty(ref _isChangedByTerminationBaseDt, value, nameof(IsChangedByTerminationBaseDt)); 
        }

        /// <summary>
        /// True exactly when TerminationBaseDt is non-null and non-empty; whitespace counts as
        /// present. So a string of spaces gives true here, while TerminationDt fails to parse it
        /// and yields DateTime.MinValue.
        /// </summary>
        public bool IsTerminationBaseDt
        {
            get
            {
                if (!string.IsNullOrEmpty(TerminationBaseDt))
                {
                    return true; 
                }
                return false;
            }
        }

        
        /// <summary>
        /// Follows the same rules as DisposalDt, applied to TerminationBaseDt. It is null exactly
        /// when IsTerminationBaseDt is false.
        /// </summary>
        public DateTime? TerminationDt
        {
            get
            {
                if (!string.IsNullOrEmpty(TerminationBaseDt))
                {
                    // The pattern reads four-digit year, then two digits each for month, day, hour
                    // on a 00–23 clock, minute and second, fourteen characters in all.
                    DateTime.TryParseExact(TerminationBaseDt, "yyyyMMddHHmmss", null, DateTimeStyles.None, out DateTime dateTime);

                    return dateTime; 
                }
                return null;
            } 
        }
        
        private string? _terminationMngReason;
        public string? TerminationMngReason 
        { 
            get => _terminationMngReason;
            set => SetProperty(ref _terminationMngReason, value, nameof(TerminationMngReason)); 
        }

        private bool _isChangedByTerminationMngReason;
        public bool IsChangedByTerminationMngReason 
        { 
            get => _isChangedByTerminationMngReason;
            set => SetProperty(ref _isChangedByTerminationMngReason, value, nameof(IsChangedByTerminationMngReason)); 
        }
        
        private string? _terminationMngNote;
        public string? TerminationMngNote 
        { 
            get => _terminationMngNote;
            set => SetProperty(ref _terminationMngNote, value, nameof(TerminationMngNote)); 
        }

        private bool _isChangedByTerminationMngNote;
        public bool IsChangedByTerminationMngNote 
        { 
            get => _isChangedByTerminationMngNote;
            set => SetProperty(ref _isChangedByTerminationMngNote, value, nameof(IsChangedByTerminationMngNote)); 
        }
        
        private UserBasicData? _terminationRegisterUserInfo;
        public UserBasicData? TerminationRegisterUserInfo 
        { 
            get => _terminationRegisterUserInfo;
            set => SetProperty(ref _terminationRegisterUserInfo, value, nameof(TerminationRegisterUserInfo)); 
        }

        private bool _isChangedByTerminationRegisterUserInfo;
        public bool IsChangedByTerminationRegisterUserInfo 
        { 
            get => _isChangedByTerminationRegisterUserInfo;
            set => SetProperty(ref _isChangedByTerminationRegisterUserInfo, value, nameof(IsChangedByTerminationRegisterUserInfo)); 
        }

        // --- 생성자 ---
        public HistoryByRmUnitTerminatedDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            // Only the WhoAmI label is set; all strings start null and all flags false.
            WhoAmI = "원격단말기 폐기처리 정보 DTO VM";
        }

        /// <summary>
        /// Passes caller on explicitly so the base sees the original caller's name rather than this
        /// override's.
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Forwards the load parameter and caller name unchanged; nothing is loaded here.
        /// </summary>
        public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
    }
}
