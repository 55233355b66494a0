/*
 * Defines four bindable view models for label rows in a WPF view, each a bag of properties whose
 * setters go through the base class's SetProperty. The first class holds a label and up to three
 * value/unit slots with their own brushes and tooltips. Setting a numeric slot also rewrites that
 * slot's text in N0 or N1 form, and IsAlarm compares a negative second value against TargetValue.
 * The other three classes carry worker or meter-type counts, a checked flag and display strings,
 * filled either by their constructors or property by property. Because numeric setters overwrite
 * text, assign the text first and the number after it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Media.Effects;
using System.Windows.Automation.Peers;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using LanvoRix;
using FensaTia;

namespace DorleZo
{
    /// <summary>
    /// Row model with a label plus three value/unit slots; each slot pairs a text property with an
    /// optional number that, when set, regenerates the text.
    /// </summary>
    public  class LabelValueRatioChangeAlarmViewModel : ViewModelBase {
		private string _label = "";
		private int _itemId;
		private string _labelToolTip; // 툴팁으로 표시할 정보 호기 : 1000
		private bool _isLabelVisible = true;
		/// <summary>
		/// Width values start at 0 here; nothing in this class reads them, so their meaning is left
		/// to whatever binds them.
		/// </summary>
		private int _labelWidth;
		private Brush _labelForegroundBrush = Brushes.Black;
		private Brush _labelBackgroundBrush = Brushes.Transparent;

        /// <summary>
        /// Assigns text first and numbers afterwards, so a non-null numeric argument replaces the
        /// matching text argument. The isIncreased argument is not assigned; IsIncreased comes from
        /// the sign of value2Numeric instead.
        /// </summary>
        public LabelValueRatioChangeAlarmViewModel ( string label,
                                                     string value,
                                                     string value2,
                                                     string value3,
                                                     double? valueNumeric = null,
                                                     double? value3Numeric = null,
                                                     double? value2Numeric = null,
                                                     double? targetValue = null,
                                                     bool? isIncreased = null,
                                                     string unit = "",
                                                     string unit2 = "",
                                                     string unit3 = "",
                                                     bool hasHeadingBullet = false,
                                                     bool hasIcon = false,
                                                     bool hasNew = false,
                                                     bool isLabelVisible = true)
        {
			Label = label;
			Value = value;
			Value2 = value2;
			Value3 = value3;
			// Runs after Value is set, so valueNumeric 1234.56 turns a passed value such as "x"
			// into "1,235" (N0, current culture), because the integer flag is still at its default
			// of true. A null valueNumeric leaves the passed text as it is.
			ValueNumeric = valueNumeric;
			Value2Numeric = value2Numeric;
			Value3Numeric = value3Numeric;
			// Sign rule for IsIncreased: null gives null, -3 gives false, and both 0 and 5 give
			// true, because only a strictly negative change counts as a decrease.
			IsIncreased = value2Numeric == null ? null : (value2Numeric < 0 ? false : true);
			Unit = unit;
			Unit2 = unit2;
			Unit3 = unit3;
			HasHeadingBullet = hasHeadingBullet;
			HasIcon = hasIcon;
			HasNew = hasNew;
			IsLabelVisible = isLabelVisible;
			// Assigned last; IsAlarm reads this together with Value2Numeric each time it is read,
			// so the order of these two assignments does not change its result.
			TargetValue = targetValue;
        }

		public string Label {
			get { return _label; }
			set {
                SetProperty ( ref _label, value );
			}
		}

        public int ItemId
        {
            get { return _itemId; }
            set
            {
                SetProperty(ref _itemId, value);
            }
        }

        public string LabelToolTip { // 툴팁으로 표시할 정보 호기 : 1000
			get { return _labelToolTip; }
			set { SetProperty ( ref _labelToolTip, value );
			}
		}

		public bool IsLabelVisible {
			get { return _isLabelVisible; }
			set { SetProperty ( ref _isLabelVisible, value );
			}
		}
		public int LabelWidth {
			get { return _labelWidth; }
			set { SetProperty ( ref _labelWidth, value );
			}
		}
		public Brush LabelForegroundBrush {
			get { return _labelForegroundBrush; }
			set { SetProperty ( ref _labelForegroundBrush, value );
			}
		}
		public Brush LabelBackgroundBrush {
			get { return _labelBackgroundBrush; }
			set { SetProperty ( ref _labelBackgroundBrush, value );
			}
		}

		private string _value = "";
		private string _valueToolTip; // 툴팁으로 표시할 정보 호기 : 1000

		/// <summary>
		/// The nullable number behind Value; when it is null, Value is free text and no setter here
		/// touches it.
		/// </summary>
		private double? _valueNumeric;
		/// <summary>
		/// Defaults to true, so numbers show with no decimals unless this is turned off.
		/// </summary>
		private bool _isValueNumericInteger = true;
		private int _valueWidth;
		private Brush _valueForegroundBrush = Brushes.Black;
		private Brush _valueBackgroundBrush = Brushes.Transparent;

		public string Value {
			get { return _value; }
			set {
                SetProperty ( ref _value, value );
			}
		}

        public string ValueToolTip { // 툴팁으로 표시할 정보 호기 : 1000
			get { return _valueToolTip; }
			set { SetProperty ( ref _valueToolTip, value );
			}
		}

        /// <summary>
        /// Stores the number, then rebuilds Value from it with N0 or N1 depending on
        /// IsValueNumericInteger. Setting null returns before the rebuild, so the last text stays
        /// on screen instead of being cleared.
        /// </summary>
        public double? ValueNumeric {
			get { return _valueNumeric; }
			set {
				SetProperty ( ref _valueNumeric, value );
				if ( _valueNumeric == null )
					return;
				if ( IsValueNumericInteger ) {
					// N0 rounds to a whole number with group separators, for example 1234.56
					// becomes "1,235" in an English culture; N1 keeps one decimal and gives
					// "1,234.6".
					Value = $"{_valueNumeric:N0}";
				}
				else {
					Value = $"{_valueNumeric:N1}";
				}
			}
		}

		/// <summary>
		/// Changing the format flag reformats the number already stored, so the flag and the number
		/// can be set in either order and Value ends up the same. When no number is stored, only
		/// the flag changes.
		/// </summary>
		public bool IsValueNumericInteger {
			get { return _isValueNumericInteger; }
			set {
                SetProperty ( ref _isValueNumericInteger, value );
				if ( _valueNumeric == null )
					return;
				if ( IsValueNumericInteger ) {
					Value = $"{_valueNumeric:N0}";
				}
				else {
					Value = $"{_valueNumeric:N1}";
				}

			}
		}
		public int ValueWidth {
			get { return _valueWidth; }
			set { SetProperty ( ref _valueWidth, value );
			}
		}
		public Brush ValueForegroundBrush {
			get { return _valueForegroundBrush; }
			set { SetProperty ( ref _valueForegroundBrush, value );
			}
		}
		public Brush ValueBackgroundBrush {
			get { return _valueBackgroundBrush; }
			set { SetProperty ( ref _valueBackgroundBrush, value );
			}
		}

		private string _unit = "";
		private Brush _unitForegroundBrush = Brushes.Black;
		private Brush _unitBackgroundBrush = Brushes.Transparent;

		public string Unit {
			get { return _unit; }
			set {
                SetProperty ( ref _unit, value );
			}
		}
		public Brush UnitForegroundBrush {
			get { return _unitForegroundBrush; }
			set { SetProperty ( ref _unitForegroundBrush, value );
			}
		}
		public Brush UnitBackgroundBrush {
			get { return _unitBackgroundBrush; }
			set { SetProperty ( ref _unitBackgroundBrush, value );
			}
		}

		private string _value2 = "";
		private string _value2ToolTip; // 툴팁으로 표시할 정보 호기 : 1000

		/// <summary>
		/// Number behind Value2; IsAlarm reads its sign and magnitude, and DisplayAbsValue2Numeric
		/// reads its absolute value.
		/// </summary>
		private double? _value2Numeric;
		private bool _isValue2NumericInteger = true;


		private Brush _value2ForegroundBrush = Brushes.Black;
		private Brush _value2BackgroundBrush = Brushes.Transparent;

		public string Value2 {
			get { return _value2; }
			set {
                SetProperty ( ref _value2, value );
			}
		}
        public string Value2ToolTip { // 툴팁으로 표시할 정보 호기 : 1000
			get { return _value2ToolTip; }
			set { SetProperty(ref _value2ToolTip, value);                
			}
		}
        
        /// <summary>
        /// Same store-then-format steps as ValueNumeric, applied to Value2. Only the constructor
        /// derives IsIncreased from this number; this setter itself only rewrites Value2.
        /// </summary>
        public double? Value2Numeric {
			get { return _value2Numeric; }
			set {
                SetProperty ( ref _value2Numeric, value );
				if ( _value2Numeric == null )
					return;
				if ( IsValue2NumericInteger ) {
					Value2 = $"{_value2Numeric:N0}";
				}
				else {
					Value2 = $"{_value2Numeric:N1}";
				}
			}
		}

		/// <summary>
		/// Gives the magnitude of the second number without its sign, using plain ToString rather
		/// than N0/N1: -1234.5 becomes "1234.5", with no separator. When no number is stored it
		/// falls back to the Value2 text. The result is computed on every read.
		/// </summary>
		public string DisplayAbsValue2Numeric =>
                        (_value2Numeric == null) ? Value2
                                                 : Math.Abs ( _value2Numeric.Value ).ToString ();

		/// <summary>
		/// Reformats Value2 from the stored number when the flag changes, the same way the first
		/// slot does.
		/// </summary>
		public bool IsValue2NumericInteger {
			get { return _isValue2NumericInteger; }
			set {
                SetProperty ( ref _isValue2NumericInteger, value );
				if ( _value2Numeric == null )
					return;
				if ( IsValue2NumericInteger ) {
					Value2 = $"{_value2Numeric:N0}";
				}
				else {
					Value2 = $"{_value2Numeric:N1}";
				}

			}
		}
		public Brush Value2ForegroundBrush {
			get { return _value2ForegroundBrush; }
			set { SetProperty ( ref _value2ForegroundBrush, value );
			}
		}
		public Brush Value2BackgroundBrush {
			get { return _value2BackgroundBrush; }
			set { SetProperty ( ref _value2BackgroundBrush, value );
			}
		}

		private string _unit2 = "";
		private Brush _unit2ForegroundBrush = Brushes.Black;
		private Brush _unit2BackgroundBrush = Brushes.Transparent;

		public string Unit2 {
			get { return _unit2; }
			set {
                SetProperty ( ref _unit2, value );
			}
		}
		public Brush Unit2ForegroundBrush {
			get { return _unit2ForegroundBrush; }
			set { SetProperty ( ref _unit2ForegroundBrush, value );
			}
		}
		public Brush Unit2BackgroundBrush {
			get { return _unit2BackgroundBrush; }
			set { SetProperty ( ref _unit2BackgroundBrush, value );
			}
		}




		private string _value3 = "";
		private string _value3ToolTip; // 툴팁으로 표시할 정보 호기 : 1000

		/// <summary>
		/// Number behind Value3; only its own text and format flag use it here.
		/// </summary>
		private double? _value3Numeric;
		private bool _isValue3NumericInteger = true;


		private Brush _value3ForegroundBrush = Brushes.Black;
		private Brush _value3BackgroundBrush = Brushes.Transparent;

		public string Value3 {
			get { return _value3; }
			set {
                SetProperty ( ref _value3, value );
			}
		}
        public string Value3ToolTip { // 툴팁으로 표시할 정보 호기 : 1000
			get { return _value3ToolTip; }
			set { SetProperty(ref _value3ToolTip, value);
			}
		}
        
        /// <summary>
        /// Store-then-format for the third slot; null keeps the current Value3 text.
        /// </summary>
        public double? Value3Numeric {
			get { return _value3Numeric; }
			set {
				SetProperty ( ref _value3Numeric, value );
				if ( _value3Numeric == null )
					return;
				if ( IsValue3NumericInteger ) {
					Value3 = $"{_value3Numeric:N0}";
				}
				else {
					Value3 = $"{_value3Numeric:N1}";
				}
			}
		}

		/// <summary>
		/// Reformats Value3 from the stored number when the flag changes; with no number stored it
		/// only records the flag.
		/// </summary>
		public bool IsValue3NumericInteger {
			get { return _isValue3NumericInteger; }
			set {
                SetProperty ( ref _isValue3NumericInteger, value );
				if ( _value3Numeric == null )
					return;
				if ( IsValue3NumericInteger ) {
					Value3 = $"{_value3Numeric:N0}";
				}
				else {
					Value3 = $"{_value3Numeric:N1}";
				}

			}
		}
		public Brush Value3ForegroundBrush {
			get { return _value3ForegroundBrush; }
			set { SetProperty ( ref _value3ForegroundBrush, value );
			}
		}
		public Brush Value3BackgroundBrush {
			get { return _value3BackgroundBrush; }
			set { SetProperty ( ref _value3BackgroundBrush, value );
			}
		}

		private string _unit3 = "";
		private Brush _unit3ForegroundBrush = Brushes.Black;
		private Brush _unit3BackgroundBrush = Brushes.Transparent;

		public string Unit3 {
			get { return _unit3; }
			set {
                SetProperty ( ref _unit3, value );
			}
		}
		public Brush Unit3ForegroundBrush {
			get { return _unit3ForegroundBrush; }
			set { SetProperty ( ref _unit3ForegroundBrush, value );
			}
		}
		public Brush Unit3BackgroundBrush {
			get { return _unit3BackgroundBrush; }
			set { SetProperty ( ref _unit3BackgroundBrush, value );
			}
		}


		private double? _targetValue;
		/// <summary>
		/// Threshold for IsAlarm, compared against the size of a negative second value; null
		/// switches the alarm off.
		/// </summary>
		public double? TargetValue {
			get { return _targetValue; }
			set { SetProperty( ref  _targetValue, value ); }
		}

		/// <summary>
		/// Computed on every read from TargetValue and Value2Numeric; it is declared nullable but
		/// returns only true or false.
		/// </summary>
		public bool? IsAlarm {
			get {
				// A missing target or a missing second number always yields false rather than
				// null.
				if ( TargetValue == null ) return false;
				if ( Value2Numeric == null ) return false;
				// Only decreases can raise the alarm, and only when they are strictly larger in
				// size than the target. With target 10, a value of -12 gives true, -10 gives false
				// (equal does not count), and +15 gives false.
				if ( Value2Numeric.Value < 0 ) {
					if ( TargetValue.Value < Math.Abs ( Value2Numeric.Value ) )
						return true;
					else
						return false;
				}
				// Zero and positive second values never alarm, however large they are.
				return false;
			}
		}
		/// <summary>
		/// Display state for the row's decorations; these fields are changed only through their
		/// properties, and no logic in this class reads them.
		/// </summary>
		private bool? _isIncreased;
		/// <summary>
		/// Defaults to true, so an increase/decrease indicator may show whenever IsIncreased has a
		/// value.
		/// </summary>
		private bool _isIncDecIconVisible = true;
		private bool _hasHeadingBullet;
		private HeadingBulletType _bulletType;
		private Brush _headingBulletBrush = Brushes.Gray;
		private BitmapSource _hasHeadingBulletImageSource;
		private bool _hasIcon;
		private BitmapSource _iconImageSource;
		private bool _hasNew;
		private bool _isLabelHighlight;
		private bool _isValueHighlight;
		private bool _isUnitHighlight;
		private Brush _backgroundBrush = Brushes.Transparent;
		private bool _isSelected;
		private DataColorType _dataColorType;
		private string _separatorString;
		private bool _hasSeparator;
		private bool? _isExtraType;

		/// <summary>
		/// Three-state direction: null means no direction. The constructor derives it from
		/// value2Numeric; later changes to Value2Numeric do not update it.
		/// </summary>
		public bool? IsIncreased {
			get { return _isIncreased; }
			set { SetProperty( ref  _isIncreased, value );
			}
		}

		public bool IsIncDecIconVisible {
			get { return _isIncDecIconVisible; }
			set { SetProperty ( ref _isIncDecIconVisible, value );
			}
		}

		public bool HasHeadingBullet {
			get { return _hasHeadingBullet; }
			set { SetProperty ( ref _hasHeadingBullet, value );
			}
		}
		public HeadingBulletType BulletType {
			get { return _bulletType; }
			set { SetProperty ( ref _bulletType, value );
			}
		}
		/// <summary>
		/// Backed by a field named _hasHeadingBulletImageSource; the getter and setter both use
		/// that field.
		/// </summary>
		public BitmapSource HeadingBulletImageSource {
			get { return _hasHeadingBulletImageSource; }
			set { SetProperty ( ref _hasHeadingBulletImageSource, value );
			}
		}
		public Brush HeadingBulletBrush {
			get { return _headingBulletBrush; }
			set { SetProperty ( ref _headingBulletBrush, value );
			}
		}

		public bool HasIcon {
			get { return _hasIcon; }
			set { SetProperty ( ref _hasIcon, value );
			}
		}
		public BitmapSource IconImageSource {
			get { return _iconImageSource; }
			set { SetProperty ( ref _iconImageSource, value );
			}
		}
		public bool HasNew {
			get { return _hasNew; }
			set { SetProperty ( ref _hasNew, value );
			}
		}

		public bool IsLabelHighlight {
			get { return _isLabelHighlight; }
			set { SetProperty ( ref _isLabelHighlight, value );
			}
		}
		public bool IsValueHighlight {
			get { return _isValueHighlight; }
			set { SetProperty ( ref _isValueHighlight, value );
			}
		}
		public bool IsUnitHighlight {
			get { return _isUnitHighlight; }
			set { SetProperty ( ref _isUnitHighlight, value );
			}
		}
		public Brush BackgroundBrush {
			get { return _backgroundBrush; }
			set { SetProperty ( ref _backgroundBrush, value );
			}
		}
		public bool IsSelected {
			get { return _isSelected; }
			set { SetProperty ( ref _isSelected, value );
			}
		}
		public DataColorType DataColorType {
			get { return _dataColorType; }
			set { SetProperty ( ref _dataColorType, value );
			}
		}
        public string SeparatorString {
			get { return _separatorString; }
			set { SetProperty ( ref _separatorString, value );
			}
		}
        public bool HasSeparator {
			get { return _hasSeparator; }
			set { SetProperty ( ref _hasSeparator, value );
			}
		}
        public bool? IsExtraType {
			get { return _isExtraType; }
			set { SetProperty ( ref _isExtraType, value );
			}
		}

		/// <summary>
		/// Forwards the caller string it received instead of its own name, so the base sees the
		/// member that called this override, because CallerMemberName fills the default at the
		/// outer call site.
		/// </summary>
		public override void InitiaizeVM ( [CallerMemberName] string caller = "" ) => base.InitiaizeVM(caller);

        /// <summary>
        /// Pure pass-through to the base load with the same parameter and caller name; this class
        /// adds no loading of its own.
        /// </summary>
        public override Task LoadAsync ( object loadParam = null, [CallerMemberName] string caller = "" ) => base.LoadAsync(loadParam, caller);
    }
}

namespace DorleZo
{
    /// <summary>
    /// Row model for one worker: identity, completed and not-completed counts, a signed change
    /// count whose sign drives IsIncreased, a checked flag, and a list of selected target strings.
    /// </summary>
    public  class MeterUnitWorkCompleteLabelViewModel : ViewModelBase {
        private string _workManInfo = "";
        private bool _isUseWorkManInfo;
        private int? _userSeqId;
        private double _notCompletedCount;
        private string _unit = "";
        private double _changeCount = 0;
        private bool? _isIncreased;
        private bool _isUseCompletedCount;
        private double _completedCount;
        private bool _isChecked;
        private bool _isPublicWorker;
        private string _authorityName;
        /// <summary>
        /// Starts as an empty list, so readers never see null unless a caller assigns null.
        /// </summary>
        private List<string> _selectedSuyonggaTargetList = new List<string>();

		/// <summary>
		/// Only replacing the whole list goes through SetProperty; adding to or removing from the
		/// current list in place does not pass through this setter.
		/// </summary>
		public List<string> SelectedSuyonggaTargetList {
			get { return _selectedSuyonggaTargetList; }
			set { SetProperty ( ref _selectedSuyonggaTargetList, value );
			}
		}

        public string WorkManInfo {
			get { return _workManInfo; }
			set { SetProperty ( ref _workManInfo, value );
			}
		}
        public bool IsUseWorkManInfo {
			get { return _isUseWorkManInfo; }
			set { SetProperty ( ref _isUseWorkManInfo, value );
			}
		}
        public int? UserSeqId {
			get { return _userSeqId; }
			set { SetProperty ( ref _userSeqId, value );
			}
		}
        public double NotCompletedCount {
			get { return _notCompletedCount; }
			set { SetProperty ( ref _notCompletedCount, value );
			}
		}
        public string Unit {
			get { return _unit; }
			set { SetProperty ( ref _unit, value );
			}
		}
        /// <summary>
        /// Derives IsIncreased from the sign: 3 gives true, -2 gives false, 0 gives null. This runs
        /// on every set, even when the value is unchanged, so it also overwrites an IsIncreased
        /// that was assigned directly.
        /// </summary>
        public double ChangeCount {
			get { return _changeCount; }
			set {
                SetProperty ( ref _changeCount, value );
				if ( _changeCount > 0 ) {
					IsIncreased = true;
				} else if ( _changeCount < 0 ) {
					IsIncreased = false;
				} else {
					IsIncreased = null;
				}
			}
		}


		public bool? IsIncreased {
			get { return _isIncreased; }
			set { SetProperty ( ref _isIncreased, value );
			}
		}
        public bool IsUseCompletedCount {
			get { return _isUseCompletedCount; }
			set { SetProperty ( ref _isUseCompletedCount, value );
			}
		}
        public double CompletedCount {
			get { return _completedCount; }
			set { SetProperty ( ref _completedCount, value );
			}
		}
        public bool IsChecked {
			get { return _isChecked; }
			set { SetProperty ( ref _isChecked, value );
			}
		}

        public bool IsPublicWorker {
			get { return _isPublicWorker; }
			set { SetProperty ( ref _isPublicWorker, value );
			}
		}
        public string AuthorityName {
			get { return _authorityName; }
			set { SetProperty ( ref _authorityName, value );
			}
		}
        

        public MeterUnitWorkCompleteLabelViewModel () { }

        /// <summary>
        /// Assigns each argument to its property; because IsIncreased is assigned after
        /// ChangeCount, the explicit isIncreased argument replaces the value derived from the sign.
        /// </summary>
        public MeterUnitWorkCompleteLabelViewModel ( int? userSeqId,
                                                     string workInfo,
                                                     bool isUseWorkManInfo,
                                                     double notCompletedCount,
                                                     string unit = "전",
                                                     double changeCount = 0,
                                                     bool? isIncreased = null,
                                                     bool isUseCompletedCount = false,
                                                     double completedCount = 0,
                                                     bool isPublicWorker = false,
                                                     string authorityName = "" ) {
            UserSeqId = userSeqId;
            WorkManInfo = workInfo;
            IsUseWorkManInfo = isUseWorkManInfo;
            NotCompletedCount = notCompletedCount;
            // Sets IsIncreased from the sign of changeCount, but the assignment two lines below
            // replaces it.
            ChangeCount = changeCount;
            Unit = unit;
            // Wins over the derived direction: with changeCount 3 and isIncreased left at its
            // default null, IsIncreased ends up null. Pass the direction explicitly when it is
            // wanted.
            IsIncreased = isIncreased;
            IsUseCompletedCount = isUseCompletedCount;
            CompletedCount = completedCount;
            IsPublicWorker = isPublicWorker;
            AuthorityName = authorityName;


        }

        /// <summary>
        /// Forwards the outer caller's name to the base initializer unchanged.
        /// </summary>
        public override void InitiaizeVM ( [CallerMemberName] string caller = "" ) => base.InitiaizeVM(caller);

        /// <summary>
        /// Passes the load parameter and caller name straight through to the base.
        /// </summary>
        public override Task LoadAsync ( object loadParam = null, [CallerMemberName] string caller = "" ) => base.LoadAsync(loadParam, caller);
    }
}

namespace DorleZo
{
    /// <summary>
    /// Worker row model with only identity, counts, a public-worker flag, an authority name and a
    /// checked flag; unlike the previous class it has no change count or direction.
    /// </summary>
    public class MeterUnitWorkManTargetManagementLabelViewModel : ViewModelBase {
        private int? _userSeqId;
        private bool _isPublicWorker;
        private double _notCompletedCount;
        private double _completedCount;
        private bool _isChecked;
        private string _workManInfo = "";
        private string _authorityName;


        public string WorkManInfo {
			get { return _workManInfo; }
			set { SetProperty ( ref _workManInfo, value );
			}
		}
        public int? UserSeqId {
			get { return _userSeqId; }
			set { SetProperty ( ref _userSeqId, value );
			}
		}
        public bool IsPublicWorker {
			get { return _isPublicWorker; }
			set { SetProperty ( ref _isPublicWorker, value );
			}
		}
        public double NotCompletedCount {
			get { return _notCompletedCount; }
			set { SetProperty ( ref _notCompletedCount, value );
			}
		}
        public double CompletedCount {
			get { return _completedCount; }
			set { SetProperty ( ref _completedCount, value );
			}
		}
        public bool IsChecked {
			get { return _isChecked; }
			set { SetProperty ( ref _isChecked, value );
			}
		}
        public string AuthorityName {
			get { return _authorityName; }
			set { SetProperty ( ref _authorityName, value );
			}
		}

        public MeterUnitWorkManTargetManagementLabelViewModel () { }

        /// <summary>
        /// Copies each argument to its property; completedCount, isPublicWorker and authorityName
        /// are optional and default to 0, false and an empty string.
        /// </summary>
        public MeterUnitWorkManTargetManagementLabelViewModel ( int? userSeqId,
                                                                string workInfo,
                                                                double notCompletedCount,
                                                                double completedCount = 0,
                                                                bool isPublicWorker = false,
                                                                string authorityName = "" ) {
            UserSeqId = userSeqId;
            WorkManInfo = workInfo;
            NotCompletedCount = notCompletedCount;
            CompletedCount = completedCount;
            IsPublicWorker = isPublicWorker;
            AuthorityName = authorityName;
        }

        /// <summary>
        /// Forwards the outer caller's name to the base initializer.
        /// </summary>
        public override void InitiaizeVM ( [CallerMemberName] string caller = "" ) => base.InitiaizeVM(caller);

        /// <summary>
        /// Passes the load parameter and caller name straight through to the base.
        /// </summary>
        public override Task LoadAsync ( object loadParam = null, [CallerMemberName] string caller = "" ) => base.LoadAsync(loadParam, caller);

    }
}

namespace DorleZo
{
    /// <summary>
    /// Row model for one meter-unit type: two code values, a count with its unit text, and a
    /// checked flag.
    /// </summary>
    public class MeterUnitRegistTargetTypeLabelViewModel : ViewModelBase {
        private string _meterUnitType = "";
        private int _metCDInfo;
        private string _jujungCD = "";
        private int _count;
        /// <summary>
        /// The same default unit text as the constructor parameter, so the parameterless
        /// constructor and the full constructor start with the same unit.
        /// </summary>
        private string _unit = "전";
        private bool _isChecked;

        public string MeterUnitType {
			get { return _meterUnitType; }
			set { SetProperty ( ref _meterUnitType, value );
			}
		}
        public int MetCDInfo {
			get { return _metCDInfo; }
			set { SetProperty ( ref _metCDInfo, value );
			}
		}
        public string JujungCD {
			get { return _jujungCD; }
			set { SetProperty ( ref _jujungCD, value );
			}
		}
        public int Count {
			get { return _count; }
			set { SetProperty ( ref _count, value );
			}
		}
        public string Unit {
			get { return _unit; }
			set { SetProperty ( ref _unit, value );
			}
		}
        public bool IsChecked {
			get { return _isChecked; }
			set { SetProperty ( ref _isChecked, value );
			}
		}

        public MeterUnitRegistTargetTypeLabelViewModel () { }

        /// <summary>
        /// The ct argument becomes Count; all properties are set through their setters, so each
        /// assignment goes through SetProperty.
        /// </summary>
        public MeterUnitRegistTargetTypeLabelViewModel ( string meterUnitType, int metCDInfo, string jujungCD, int ct, string unit = "전" ) {
            MeterUnitType = meterUnitType;
            MetCDInfo = metCDInfo;
            JujungCD = jujungCD;
            Count = ct;
            Unit = unit;
        }

        /// <summary>
        /// Forwards the outer caller's name to the base initializer.
        /// </summary>
        public override void InitiaizeVM ( [CallerMemberName] string caller = "" ) => base.InitiaizeVM(caller);

        /// <summary>
        /// Passes the load parameter and caller name straight through to the base.
        /// </summary>
        public override Task LoadAsync ( object loadParam = null, [CallerMemberName] string caller = "" ) => base.LoadAsync(loadParam, caller);


    }
}
