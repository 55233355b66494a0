/*
 * Holds the editable state behind a text-entry form: a main content text with a title and sizing
 * and length limits, plus an optional secondary input that can be free text, a number, a list
 * choice, a date, or an hour and minute pick. Setting Contents raises a data-changed event. Typing
 * into SubContents in number mode also updates SubContentsNumber. The date, hour and minute values
 * are kept in step, because changing one rewrites the others. The property chain ties these
 * together, so the order of assignment decides which value wins.
 */
using LanvoRix;
using FensaTia.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Documents;
using static System.DateTime;

namespace DorleZo {
    /// <summary>
    /// Most properties store through SetProperty. The setters that need follow-up work act only
    /// when SetProperty reports a real change.
    /// </summary>
    public class TextContentsInputViewModel : FensaTia.ViewModelBase {
        private bool _isContentsExists;
        private string _contents = "";
        private string _contentsPlaceholder = Res.common_EnterContent;
        private string _contentsLabel = "";
        private double _contentsMinHeight = 50;
        private double _contentsMaxHeight = 800;
        private double _contentsMinWidth = 300;
        private double _contentsMaxWidth = 1920;
        private double _contentsHeight = 200;
        private double _contentsWidth = 500;
        private string _title = "";
        private string _titlePlaceholder = Res.common_EnterTitle;
        private string _titleLabel = "";
        private int _contentsMaxLength = Int32.MaxValue;
        private int _contentsMinLength = 0;
        private int _titleMaxLength = 20;
        private int _titleMinLength = 0;
        private bool _isTitleVisible = false;
        private bool _isCharCountEnabled = true;
        private bool _isContentsInputEnabled = true;
        private bool _isSubContentsExists = false;
        private string _subContentsLabel = "";
        private bool _isSubContentsLabelMarked = false;
        private string _subContents2Label = "";
        private bool _isSubContents2LabelMarked = false;
        private string _subContents = "";
        private bool _isSubContentsTextBoxEnabled;
        private bool _isSubContentsNumberTextBoxEnabled;
        private bool _isSubContentsComboBoxEnabled;
        private bool _isSubContentsDatePickerEnabled;
        private bool _isSubContentsHourComboBoxEnabled;
        private bool _isSubContentsHourComboBoxRestrictByNowEnabled;
        private bool _isSubContentsMinuteComboBoxEnabled;
        private bool _isSubContentsMinuteComboBoxRestrictByNowEnabled;
        private double _subContentsNumber;
        private DateTime _subContentsDateTime;
        private DateTime _subContentsDateTimeRangeBegin = DateTime.MinValue;
        private DateTime _subContentsDateTimeRangeEnd = DateTime.MaxValue;
        private string _subContentsPlaceholder = Res.common_EnterContent;
        private IEnumerable<string> _subContentsItemList = Enumerable.Empty<string>();
        private IEnumerable<Enum> _subContentsItemAsEnumList = Enumerable.Empty<Enum>();
        private Enum _subContentsItemAsEnum;
        private List<int> _subContentsHourList;
        private int _subContentsHourSelected;
        private List<int> _subContentsMinuteList;
        private int _subContentsMinuteSelected;

        /// <summary>
        /// Fills the hour list with 0 to 23 and the minute list with 0 to 59, then preselects the
        /// current hour and minute. Each selection goes through its setter, so SubContentsDateTime,
        /// which starts at its default, gets that time of day as soon as a selection actually
        /// changes.
        /// </summary>
        public TextContentsInputViewModel(FensaTia.ViewModelBase parentViewModel = null) : base(parentViewModel) {
            var hourEnum = Enumerable.Range(0, 24);
            var minuteEnum = Enumerable.Range(0, 60);
            SubContentsHourList = [];
            SubContentsMinuteList = [];
            SubContentsHourList.AddRange(hourEnum);
            SubContentsMinuteList.AddRange(minuteEnum);

            // Reads the clock once, so hour and minute come from the same instant and cannot
            // straddle a minute boundary.
            var curDateTime = Now;
            SubContentsHourSelected = curDateTime.Hour;
            SubContentsMinuteSelected = curDateTime.Minute;
        }
        /// <summary>
        /// Chains to the parent-only constructor first, so the hour and minute lists and selections
        /// exist before the text settings are applied. Label and title arguments left out arrive as
        /// null and replace the empty-string defaults.
        /// </summary>
        public TextContentsInputViewModel(string contents, string contentsLabel = null, string title = null, string titleLabel = null,
            int contentsMaxLength = Int32.MaxValue, int contentsMinLength = 0, int titleMaxLength = 20, int titleMinLength = 0,
            bool isTitleVisible = false, bool isCharCountEnable = true, FensaTia.ViewModelBase parentViewModel = null) : this(parentViewModel) {
            // Assigning Contents here goes through its setter. A value that differs from the
            // initial empty string therefore raises the data-changed event during construction.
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
            // The getter recomputes the flag from Contents on every read and stores it. A value
            // given to the setter only lasts until the next read, and whitespace-only content
            // counts as absent.
            get => _isContentsExists = !string.IsNullOrWhiteSpace(Contents);
            set => SetProperty(ref _isContentsExists, value);
        }
        public string Contents {
            get => _contents;
            set {
                if (SetProperty(ref _contents, value)) {
                    // Raised only when the text really changed, so assigning the same string again
                    // produces no event.
                    OnDataChanged(new DataChangedEventArgs(true, 1, null));
                }
            }
        }
        public string ContentsPlaceholder {
            get => _contentsPlaceholder;
            set => SetProperty(ref _contentsPlaceholder, value);
        }
        public string ContentsLabel {
            get => _contentsLabel;
            set => SetProperty(ref _contentsLabel, value);
        }
        public double ContentsMinHeight {
            get => _contentsMinHeight;
            set => SetProperty(ref _contentsMinHeight, value);
        }
        public double ContentsMaxHeight {
            get => _contentsMaxHeight;
            set => SetProperty(ref _contentsMaxHeight, value);
        }
        public double ContentsMinWidth {
            get => _contentsMinWidth;
            set => SetProperty(ref _contentsMinWidth, value);
        }
        public double ContentsMaxWidth {
            get => _contentsMaxWidth;
            set => SetProperty(ref _contentsMaxWidth, value);
        }
        public double ContentsHeight {
            get => _contentsHeight;
            set => SetProperty(ref _contentsHeight, value);
        }
        public double ContentsWidth {
            get => _contentsWidth;
            set => SetProperty(ref _contentsWidth, value);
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
        public bool IsContentsInputEnabled {
            get => _isContentsInputEnabled;
            set => SetProperty(ref _isContentsInputEnabled, value);
        }

        // Property for Sub Control to Input other type of contents ( like Date/Int Values )
        public bool IsSubContentsExists {
            get => _isSubContentsExists;
            set {
                SetProperty(ref _isSubContentsExists, value);
            }
        }
        public string SubContentsLabel {
            get => _subContentsLabel;
            set => SetProperty(ref _subContentsLabel, value);
        }
        public bool IsSubContentsLabelMarked {
            get => _isSubContentsLabelMarked;
            set => SetProperty(ref _isSubContentsLabelMarked, value);
        }
        public string SubContents2Label {
            get => _subContents2Label;
            set => SetProperty(ref _subContents2Label, value);
        }
        public bool IsSubContents2LabelMarked {
            get => _isSubContents2LabelMarked;
            set => SetProperty(ref _isSubContents2LabelMarked, value);
        }
        public bool IsSubContentsTextBoxEnabled {
            get => _isSubContentsTextBoxEnabled;
            set => SetProperty(ref _isSubContentsTextBoxEnabled, value);
        }
        public bool IsSubContentsNumberTextBoxEnabled {
            get => _isSubContentsNumberTextBoxEnabled;
            set {
                if (SetProperty(ref _isSubContentsNumberTextBoxEnabled, value))
                {
                    // Turning number mode on switches plain text mode off, so the two text boxes
                    // are not enabled together. Turning it off leaves the text box flag as it is.
                    if (_isSubContentsNumberTextBoxEnabled) IsSubContentsTextBoxEnabled = false;
                }
            }
        }
        public bool IsSubContentsComboBoxEnabled {
            get => _isSubContentsComboBoxEnabled;
            set => SetProperty(ref _isSubContentsComboBoxEnabled, value);
        }
        public bool IsSubContentsDatePickerEnabled {
            get => _isSubContentsDatePickerEnabled;
            set => SetProperty(ref _isSubContentsDatePickerEnabled, value);
        }
        public bool IsSubContentsHourComboBoxEnabled {
            get => _isSubContentsHourComboBoxEnabled;
            set => SetProperty(ref _isSubContentsHourComboBoxEnabled, value);
        }
        public bool IsSubContentsHourComboBoxRestrictByNowEnabled {
            get => _isSubContentsHourComboBoxRestrictByNowEnabled;
            set {
                if (SetProperty(ref _isSubContentsHourComboBoxRestrictByNowEnabled, value))
                {
                    // The clock is read once and used both to build the list and to pick the
                    // selection, so the selected hour comes from the same instant the list was
                    // built from.
                    var curDateTime = DateTime.Now;
                    var listHour = Util.MakeHourList(_isSubContentsHourComboBoxRestrictByNowEnabled, curDateTime);
                    // A new list instance is assigned before it is filled, so SetProperty sees a
                    // changed reference. The list is replaced before the selection is set, so the
                    // selected hour is chosen after the new list is in place.
                    SubContentsHourList = [];
                    SubContentsHourList.AddRange(listHour);
                    SubContentsHourSelected = curDateTime.Hour;
                }
            }
        }
        public bool IsSubContentsMinuteComboBoxEnabled {
            get => _isSubContentsMinuteComboBoxEnabled;
            set => SetProperty(ref _isSubContentsMinuteComboBoxEnabled, value);
        }
        public bool IsSubContentsMinuteComboBoxRestrictByNowEnabled {
            get => _isSubContentsMinuteComboBoxRestrictByNowEnabled;
            set {
                if (SetProperty(ref _isSubContentsMinuteComboBoxRestrictByNowEnabled, value))
                {
                    // Follows the same pattern as the hour restriction: read the clock once, build
                    // the minute list through Util, replace the list instance, then select the
                    // current minute.
                    var curDateTime = DateTime.Now;
                    var listMinute = Util.MakeMinuteList(_isSubContentsMinuteComboBoxRestrictByNowEnabled, curDateTime);
                    SubContentsMinuteList = [];
                    SubContentsMinuteList.AddRange(listMinute);
                    SubContentsMinuteSelected = curDateTime.Minute;
                }
            }
        }
        public string SubContents {
            get => _subContents;
            set {
                // In number mode the text is passed through StripInvalidNumberSymbol, stored, and
                // then parsed into SubContentsNumber. Empty or whitespace text gives 0, for
                // example "" becomes 0 and "12" becomes 12. Text that still fails Double.TryParse
                // throws, but only after the stripped text has been stored.
                if (IsSubContentsNumberTextBoxEnabled) {
                    var validStrippedValue = value.StripInvalidNumberSymbol();
                    SetProperty(ref _subContents, validStrippedValue);
                    if (string.IsNullOrWhiteSpace(_subContents)) {
                        SubContentsNumber = 0;
                        return;
                    }
                    if (Double.TryParse(_subContents, out double number)) {
                        SubContentsNumber = number;
                        return;
                    }
                    throw new Exception("SubContents to SubContentsNumber Parsing Error");
                }
                // Outside number mode the text is stored as given, and SubContentsNumber keeps its
                // previous value.
                SetProperty(ref _subContents, value);
            }
        }
        public double SubContentsNumber {
            get => _subContentsNumber;
            set => SetProperty(ref _subContentsNumber, value);
        }
        public DateTime SubContentsDateTime {
            get => _subContentsDateTime;
            set {
                // Copies the new time of day into the hour and minute selections. Those setters
                // write the backing field directly, so this does not loop back into this setter.
                if (SetProperty(ref _subContentsDateTime, value)) {
                    SubContentsHourSelected = _subContentsDateTime.Hour;
                    SubContentsMinuteSelected = _subContentsDateTime.Minute;
                }
            }
        }
        public DateTime SubContentsDateTimeRangeBegin {
            get => _subContentsDateTimeRangeBegin;
            set => SetProperty(ref _subContentsDateTimeRangeBegin, value);
        }
        public DateTime SubContentsDateTimeRangeEnd {
            get => _subContentsDateTimeRangeEnd;
            set => SetProperty(ref _subContentsDateTimeRangeEnd, value);
        }
        public string SubContentsPlaceholder {
            get => _subContentsPlaceholder;
            set => SetProperty(ref _subContentsPlaceholder, value);
        }
        public IEnumerable<string> SubContentsItemList {
            get => _subContentsItemList;
            set => SetProperty(ref _subContentsItemList, value);
        }
        public IEnumerable<Enum> SubContentsItemAsEnumList {
            get => _subContentsItemAsEnumList;
            set => SetProperty(ref _subContentsItemAsEnumList, value);
        }
        public Enum SubContentsItemAsEnum {
            get => _subContentsItemAsEnum;
            set => SetProperty(ref _subContentsItemAsEnum, value);
        }
        public List<int> SubContentsHourList {
            get => _subContentsHourList;
            set => SetProperty(ref _subContentsHourList, value);
        }
        /// <summary>
        /// Values below 0 or at 24 and above are logged and replaced by 0; for example, 25 becomes
        /// 0 and -3 becomes 0. The accepted hour is then written into SubContentsDateTime, keeping
        /// the minute, second and millisecond. The write goes to the field, so no change
        /// notification is raised for SubContentsDateTime.
        /// </summary>
        public int SubContentsHourSelected {
            get => _subContentsHourSelected;
            set {
                if (SetProperty(ref _subContentsHourSelected, value)) {
                    if (_subContentsHourSelected < 0) {
                        LogUtil.AddLog("_subContentsHourSelected is NEGATIVE! Reset to ZERO");
                        SetProperty(ref _subContentsHourSelected, 0);
                    }
                    // This check runs after the negative check. A value that was reset to 0 passes
                    // it unchanged.
                    if (_subContentsHourSelected >= 24) {
                        LogUtil.AddLog("_subContentsHourSelected is Over 24! Reset to ZERO");
                        SetProperty(ref _subContentsHourSelected, 0);
                    }
                    _subContentsDateTime = SubContentsDateTime.ChangeTime(_subContentsHourSelected
                        , SubContentsDateTime.Minute, SubContentsDateTime.Second, SubContentsDateTime.Millisecond);
                }
            }
        }
        public List<int> SubContentsMinuteList {
            get => _subContentsMinuteList;
            set => SetProperty(ref _subContentsMinuteList, value);
        }
        /// <summary>
        /// Values below 0 or at 60 and above are logged and replaced by 0; for example, 75 becomes
        /// 0. The accepted minute is written into SubContentsDateTime with the hour, second and
        /// millisecond kept. The write goes to the backing field without a notification for
        /// SubContentsDateTime.
        /// </summary>
        public int SubContentsMinuteSelected {
            get => _subContentsMinuteSelected;
            set {
                if (SetProperty(ref _subContentsMinuteSelected, value)) {
                    if (_subContentsMinuteSelected < 0) {
                        LogUtil.AddLog("_subContentsMinuteSelected is NEGATIVE! Reset to ZERO");
                        SetProperty(ref _subContentsMinuteSelected, 0);
                    }
                    if (_subContentsMinuteSelected >= 60) {
                        LogUtil.AddLog("_subContentsMinuteSelected is Over 60! Reset to ZERO");
                        SetProperty(ref _subContentsMinuteSelected, 0);
                    }
                    _subContentsDateTime = SubContentsDateTime.ChangeTime(SubContentsDateTime.Hour
                        , _subContentsMinuteSelected, SubContentsDateTime.Second, SubContentsDateTime.Millisecond);
                }
            }
        }

        /// <summary>
        /// Passes caller on explicitly, so the base receives the name captured at the original call
        /// site rather than the name of this override.
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "") => base.InitiaizeVM(caller);
        public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "") => base.LoadAsync(loadParam, caller);
        /// <summary>
        /// Disposes this view model first and then runs the base teardown.
        /// </summary>
        public override void Destroyed() {
            Dispose();
            base.Destroyed();
        }
        protected override void Dispose(bool disposing) {
            base.Dispose(disposing);
        }
    }
}
