/*
 * Holds the state for a title-plus-content entry: the two texts, their placeholders and labels,
 * their length limits, and flags for showing the title and the character count. Every property
 * stores through SetProperty, and the constructor supplies all the limits. Unlike
 * TextContentsInputViewModel, changing Contents here raises only the SetProperty notification and
 * no data-changed event.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FensaTia.Localization;

namespace DorleZo {
    public class TitleContentFileViewModel : FensaTia.ViewModelBase {
        private bool _isContentsExists;
        private string _contents = "";
        private string _contentsPlaceholder = Res.common_EnterContent;
        private string _contentsLabel = "";
        private string _title = "";
        private string _titlePlaceholder = Res.common_EnterTitle;
        private string _titleLabel = "";
        /// <summary>
        /// The length fields start at 0, but the only constructor always overwrites them with its
        /// arguments or their defaults.
        /// </summary>
        private int _contentsMaxLength;
        private int _contentsMinLength;
        private int _titleMaxLength;
        private int _titleMinLength;
        private bool _isTitleVisible = false;
        private bool _isCharCountEnabled;

        /// <summary>
        /// Every argument is assigned through its property setter. Label and title arguments left
        /// out arrive as null and replace the empty-string defaults.
        /// </summary>
        public TitleContentFileViewModel(string contents, string contentsLabel = null
            , string title = null, string titleLabel = null, int contentsMaxLength = Int32.MaxValue
            , int contentsMinLength = 0, int titleMaxLength = 20, int titleMinLength = 0
            , bool isTitleVisible = false, bool isCharCountEnable = true, FensaTia.ViewModelBase parentViewModel = null) : base(parentViewModel) {
            Contents = contents;
            ContentsLabel = contentsLabel;
            Title = title;
            TitleLabel = titleLabel;
            ContentsMaxLength = contentsMaxLength;
            ContentsMinLength = contentsMinLength;
            TitleMaxLength = titleMaxLength;
            TitleMinLength = titleMinLength;
            IsTitleVisible = isTitleVisible;
            IsCharCountEnabled = isCharCountEnable;
        }
        public bool IsContentsExists {
            // Recomputed from Contents on every read and stored, so a value assigned through the
            // setter is replaced on the next read. Whitespace-only content reads as false.
            get => _isContentsExists = !string.IsNullOrWhiteSpace(Contents);
            set => SetProperty(ref _isContentsExists, value);
        }
        public string Contents {
            get => _contents;
            set => SetProperty(ref _contents, value);
        }
        public string ContentsPlaceholder {
            get => _contentsPlaceholder;
            set => SetProperty(ref _contentsPlaceholder, value);
        }
        public string ContentsLabel {
            get => _contentsLabel;
            set => SetProperty(ref _contentsLabel, value);
        }
        public string Title {
            get => _title;
            set => SetProperty(ref _title, value);
        }
        public string TitlePlaceholder {
            get => _titlePlaceholder;
            set => SetProperty(ref _titlePlaceholder, value);
        }
        public string TitleLabel {
            get => _titleLabel;
            set => SetProperty(ref _titleLabel, value);
        }
        public int ContentsMaxLength {
            get => _contentsMaxLength;
            set => SetProperty(ref _contentsMaxLength, value);
        }
        public int ContentsMinLength {
            get => _contentsMinLength;
            set => SetProperty(ref _contentsMinLength, value);
        }
        public int TitleMaxLength {
            get => _titleMaxLength;
            set => SetProperty(ref _titleMaxLength, value);
        }
        public int TitleMinLength {
            get => _titleMinLength;
            set => SetProperty(ref _titleMinLength, value);
        }
        public bool IsTitleVisible {
            get => _isTitleVisible;
            set => SetProperty(ref _isTitleVisible, value);
        }
        public bool IsCharCountEnabled {
            get => _isCharCountEnabled;
            set => SetProperty(ref _isCharCountEnabled, value);
        }
        /// <summary>
        /// Both overrides only forward. Passing caller on explicitly keeps the original call site's
        /// name.
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "") => base.InitiaizeVM(caller);
        public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "") => base.LoadAsync(loadParam, caller);
    }
}
