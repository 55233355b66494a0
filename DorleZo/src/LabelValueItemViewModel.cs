/*
 * Holds the display state for a label, value and unit row, and its variants, as bindable
 * properties whose every setter goes through the base SetProperty. The number drives the text:
 * setting ValueNumeric, or switching IsValueNumericInteger, rewrites Value in N0 or N1 format. For
 * that reason the constructors assign Value before ValueNumeric. Subclasses add a typed payload, a
 * difference from a reference value, a ratio, and a compared value whose ValueChanged text follows
 * ValueChangedNumeric through the same integer flag. Destroyed disposes the instance before
 * calling the base.
 */
using FensaTia;
using System.Threading.Tasks;
using System.Windows.Media;

namespace DorleZo;

/// <summary>
/// VM for display data pair operates [Label -> Value -> Unit] and icon
/// </summary>
public class LabelValueItemViewModel : ViewModelBase
{

    /// <summary>
    /// Backing fields for the label part, which starts visible. The default brushes are WPF's
    /// shared, frozen Brushes instances, so changing their Color throws; assign a new brush
    /// instead.
    /// </summary>
    private string _label = "";
    private int _itemId;
    private string? _labelToolTip;
    private bool _isLabelVisible = true;
    private int _labelWidth;
    private Brush _labelForegroundBrush = Brushes.Black;
    private Brush _labelBackgroundBrush = Brushes.Transparent;


    /// <summary>
    /// _value is the displayed text and _valueNumeric its optional number. They are kept in step in
    /// one direction only, from number to text.
    /// </summary>
    private string _value = "";
    private string? _valueToolTip;
    private double? _valueNumeric;
    /// <summary>
    /// Starts true, so a number passed to a constructor is shown with no decimals until this flag
    /// is turned off.
    /// </summary>
    private bool _isValueNumericInteger = true;
    private int _valueWidth;
    private Brush _valueForegroundBrush = Brushes.Black;
    private Brush _valueBackgroundBrush = Brushes.Transparent;
    /* Unit */
    private string _unit = "";
    private Brush _unitForegroundBrush = Brushes.Black;
    private Brush _unitBackgroundBrush = Brushes.Transparent;
    /* Increase / Decrease Icon */
    private bool? _isIncreased;
    private bool _isIncDecIconVisible = true;

    /* HeadingBlet */
    private bool _hasHeadingBullet;
    private HeadingBulletType _bulletType;
    /// <summary>
    /// Backs HeadingBulletImageSource despite its name.
    /// </summary>
    private System.Windows.Media.Imaging.BitmapSource? _hasHeadingBulletImageSource;
    private Brush _headingBulletBrush = Brushes.Gray;
    /* Icon */
    private bool _hasIcon;
    private System.Windows.Media.Imaging.BitmapSource? _iconImageSource;
    /* New */
    private bool _hasNew;

    /// <summary>
    /// Highlight flags start false, and the whole-row BackgroundBrush starts Transparent.
    /// </summary>
    private bool _isLabelHighlight;
    private bool _isValueHighlight;
    private bool _isUnitHighlight;
    private Brush _backgroundBrush = Brushes.Transparent;

    private bool _isSelected;
    private DataColorType _dataColorType;

    /// <summary>
    /// Assignments go through the property setters, so ValueNumeric runs after Value. When it is
    /// not null, it replaces the given text with its formatted number: value "abc" with
    /// valueNumeric 3.7 ends with Value "4". When valueNumeric is null, Value keeps the given text.
    /// </summary>
    public LabelValueItemViewModel(string label, string value, double? valueNumeric = null, bool? isIncreased = null, string unit = "", bool hasHeadingBullet = false, bool hasIcon = false, bool hasNew = false, bool isLabelVisible = true)
    {
        Label = label;
        Value = value;
        ValueNumeric = valueNumeric;
        IsIncreased = isIncreased;
        Unit = unit;
        HasHeadingBullet = hasHeadingBullet;
        HasIcon = hasIcon;
        HasNew = hasNew;
        IsLabelVisible = isLabelVisible;
    }


    #region Properties
    public string Label { get => _label; set => SetProperty(ref _label, value); }
    public int ItemId { get => _itemId; set => SetProperty(ref _itemId, value); }
    public string? LabelToolTip { get => _labelToolTip; set => SetProperty(ref _labelToolTip, value); }
    public bool IsLabelVisible { get => _isLabelVisible; set => SetProperty(ref _isLabelVisible, value); }
    public int LabelWidth { get => _labelWidth; set => SetProperty(ref _labelWidth, value); }
    public Brush LabelForegroundBrush { get => _labelForegroundBrush; set => SetProperty(ref _labelForegroundBrush, value); }
    public Brush LabelBackgroundBrush { get => _labelBackgroundBrush; set => SetProperty(ref _labelBackgroundBrush, value); }
    /* Value */
    public string Value { get => _value; set => SetProperty(ref _value, value); }
    public string? ValueToolTip { get => _valueToolTip; set => SetProperty(ref _valueToolTip, value); }
    public double? ValueNumeric
    {
        get => _valueNumeric;
        set
        {
            // The field is stored first, so the formatting below reads the new number.
            SetProperty(ref _valueNumeric, value);
            // valueNumericとValueは同期させる

            if (_valueNumeric.HasValue)
            {
                // Only a non-null number rewrites Value; setting null leaves the last text in
                // place. N0 rounds to a whole number with group separators and N1 keeps one
                // decimal, both in the current culture. Under an English culture, 1234.56 gives
                // "1,235" or "1,234.6".
                if (IsValueNumericInteger)
                {
                    Value = $"{_valueNumeric:N0}";
                }
                else
                {
                    Value = $"{_valueNumeric:N1}";
                }
            }
        }
    }
    public bool IsValueNumericInteger
    {
        get => _isValueNumericInteger;
        set
        {
            // Changing the flag reformats an existing number at once, so Value follows the chosen
            // notation without ValueNumeric being set again. With no number, Value is left as it
            // is.
            SetProperty(ref _isValueNumericInteger, value);
            // 整数と小数表記で更新する

            if (_valueNumeric.HasValue)
            {
                if (IsValueNumericInteger)
                {
                    Value = $"{_valueNumeric:N0}";
                }
                else
                {
                    Value = $"{_valueNumeric:N1}";
                }
            }
        }
    }

    public int ValueWidth { get => _valueWidth; set => SetProperty(ref _valueWidth, value); }
    public Brush ValueForegroundBrush { get => _valueForegroundBrush; set => SetProperty(ref _valueForegroundBrush, value); }
    public Brush ValueBackgroundBrush { get => _valueBackgroundBrush; set => SetProperty(ref _valueBackgroundBrush, value); }

    /* Unit */
    public string Unit { get => _unit; set => SetProperty(ref _unit, value); }
    public Brush UnitForegroundBrush { get => _unitForegroundBrush; set => SetProperty(ref _unitForegroundBrush, value); }
    public Brush UnitBackgroundBrush { get => _unitBackgroundBrush; set => SetProperty(ref _unitBackgroundBrush, value); }

    /* Increase / Decrease Icon */
    public bool? IsIncreased { get => _isIncreased; set => SetProperty(ref _isIncreased, value); }
    public bool IsIncDecIconVisible { get => _isIncDecIconVisible; set => SetProperty(ref _isIncDecIconVisible, value); }

    /* HeadingBlet */
    public bool HasHeadingBullet { get => _hasHeadingBullet; set => SetProperty(ref _hasHeadingBullet, value); }
    public HeadingBulletType BulletType { get => _bulletType; set => SetProperty(ref _bulletType, value); }
    public System.Windows.Media.Imaging.BitmapSource? HeadingBulletImageSource { get => _hasHeadingBulletImageSource; set => SetProperty(ref _hasHeadingBulletImageSource, value); }
    public Brush HeadingBulletBrush { get => _headingBulletBrush; set => SetProperty(ref _headingBulletBrush, value); }
    /* Icon */
    public bool HasIcon { get => _hasIcon; set => SetProperty(ref _hasIcon, value); }
    public System.Windows.Media.Imaging.BitmapSource? IconImageSource { get => _iconImageSource; set => SetProperty(ref _iconImageSource, value); }
    /* New */
    public bool HasNew { get => _hasNew; set => SetProperty(ref _hasNew, value); }

    /* Highlight */
    public bool IsLabelHighlight { get => _isLabelHighlight; set => SetProperty(ref _isLabelHighlight, value); }
    public bool IsValueHighlight { get => _isValueHighlight; set => SetProperty(ref _isValueHighlight, value); }
    public bool IsUnitHighlight { get => _isUnitHighlight; set => SetProperty(ref _isUnitHighlight, value); }
    public Brush BackgroundBrush { get => _backgroundBrush; set => SetProperty(ref _backgroundBrush, value); }

    /* Select */
    public bool IsSelected { get => _isSelected; set => SetProperty(ref _isSelected, value); }
    /* WorkingType */
    public DataColorType DataColorType { get => _dataColorType; set => SetProperty(ref _dataColorType, value); }
    /* MidString */
    public string? SeparatorString { get; set => SetProperty(ref field, value); }
    /// <summary>
    /// SeparatorString and HasSeparator store through the field keyword's compiler-made backing
    /// field. Nothing here links one to the other.
    /// </summary>
    public bool HasSeparator { get; set => SetProperty(ref field, value); }

    /* ExtraData */
    public bool? IsExtraType { get; set => SetProperty(ref field, value); }
    /* ExtraData1 */
    public string? ExtraLabel1 { get; set => SetProperty(ref field, value); }
    /// <summary>
    /// ExtraValue1 is stored as given. Nothing in this class formats it or ties it to ValueNumeric
    /// or Value.
    /// </summary>
    public double ExtraValue1 { get; set => SetProperty(ref field, value); }
    /// <summary>
    /// The "" initializer writes the backing field directly, without passing through the setter.
    /// The same holds for the Transparent defaults of ExtraBrush1 and ExtraBrush2.
    /// </summary>
    public string ExtraUnit1
    {
        // The stored value is the one given by the caller, independent of Unit.
        get; set => SetProperty(ref field, value);
    } = "";
    public Brush ExtraBrush1
    {
        get; set => SetProperty(ref field, value);
    } = Brushes.Transparent;

    /* ExtraData2 */
    public string? ExtraLabel2 { get; set => SetProperty(ref field, value); }
    public double ExtraValue2 { get; set => SetProperty(ref field, value); }
    public string ExtraUnit2
    {
        get; set
        {
            // As with ExtraUnit1, this stores the value given by the caller.
            SetProperty(ref field, value);
        }
    } = "";
    public Brush ExtraBrush2
    {
        get; set => SetProperty(ref field, value);
    } = Brushes.Transparent;
    #endregion

    #region Methods
    /// <summary>
    /// CallerMemberName fills caller with the calling member's name when it is omitted. Passing it
    /// on explicitly lets the base see that original name rather than this override's name.
    /// </summary>
    public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    /// <summary>
    /// Awaits the base load with the same parameter and caller. No work is added here.
    /// </summary>
    public override async Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        await base.LoadAsync(loadParam, caller);
    }


    /// <summary>
    /// Disposes this instance first, and only then lets the base run its own Destroyed handling.
    /// </summary>
    public override void Destroyed()
    {
        this.Dispose();
        base.Destroyed();
    }

    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
    }
    #endregion

}


/// <summary>
/// Carries a typed object alongside the displayed row. Payload has a private setter, so the object
/// is fixed by the constructor.
/// </summary>
public class LabelValueItemViewModel<T> : LabelValueItemViewModel
{
    public T? _payload;

    /// <summary>
    /// The base constructor runs first, so Payload is assigned after the label, value and flags are
    /// already set.
    /// </summary>
    public LabelValueItemViewModel(T payload, string label, string value, double? valueNumeric = null, bool? isIncreased = null, string unit = "", bool hasHeadingBullet = false, bool hasIcon = false, bool hasNew = false, bool isLabelVisible = true) : base(label, value, valueNumeric, isIncreased, unit, hasHeadingBullet, hasIcon, hasNew, isLabelVisible)
    {
        Payload = payload;
    }

    public T? Payload
    {
        get => _payload;
        private set
        {
            SetProperty<T?>(ref _payload, value);
        }
    }
}

/// <summary>
/// VM for plot & profile lines
/// </summary>
public class LabelValueChangedViewModel : LabelValueItemViewModel
{
    /// <summary>
    /// Y値の基準値からの差
    /// </summary>
    private double _valueChangedDiff;
    /// <summary>
    /// Y値の基準値からの差表示
    /// </summary>
    private bool _isValueChangedDiffVisible;
    /// <summary>
    /// Y値の基準値からの差の表示幅
    /// </summary>
    private int _valueChangedDiffWidth;

    private bool _isValueChangedDiffInteger = true;
    /// <summary>
    /// Y値の基準値からの差の単位
    /// </summary>
    private string _valueChangedDiffUnit = "";

    /// <summary>
    /// The value text is built from valueNumeric, but valueNumeric is never null here. The base
    /// ValueNumeric setter therefore replaces that text at once with the N0 form, so 12.34 is shown
    /// as "12" rather than "12.34". The diff unit defaults to "%", and the diff is shown unless it
    /// is turned off.
    /// </summary>
    public LabelValueChangedViewModel(string label, double valueNumeric, double valueChangedDiff, bool? isIncreased = null, bool isValueChangedDiffVisible = true, string unit = "", string valueChangedDiffUnit = "%", bool hasHeadingBullet = false, bool hasIcon = false, bool hasNew = false, bool isLabelVisible = true) :
        base(label, $"{valueNumeric}", valueNumeric, isIncreased, unit, hasHeadingBullet, hasIcon, hasNew, isLabelVisible)
    {
        ValueChangedDiff = valueChangedDiff;
        ValueChangedDiffUnit = valueChangedDiffUnit;
        IsValueChangedDiffVisible = isValueChangedDiffVisible;
    }

    public double ValueChangedDiff { get => _valueChangedDiff; set => SetProperty(ref _valueChangedDiff, value); }
    public bool IsValueChangedDiffInteger { get => _isValueChangedDiffInteger; set => SetProperty(ref _isValueChangedDiffInteger, value); }
    public string ValueChangedDiffUnit { get => _valueChangedDiffUnit; set => SetProperty(ref _valueChangedDiffUnit, value); }
    public bool IsValueChangedDiffVisible { get => _isValueChangedDiffVisible; set => SetProperty(ref _isValueChangedDiffVisible, value); }
    public int ValueChangedDiffWidth { get => _valueChangedDiffWidth; set => SetProperty(ref _valueChangedDiffWidth, value); }

}


/// <summary>
/// VM for [value/ratio] display for Fuelling power mapping
/// </summary>
public class LabelValueRatioItemViewModel : LabelValueItemViewModel
{

    /// <summary>
    /// 割合値
    /// </summary>
    private double _ratio;
    /// <summary>
    /// 割合値を整数表記
    /// </summary>
    private bool _isRatioNumericInteger;
    /// <summary>
    /// 割合値ToolTip表記
    /// </summary>
    private string? _ratioToolTip;
    /// <summary>
    /// 割合値表記の幅
    /// </summary>
    private int _ratioWidth;

    /// <summary>
    /// 割合値の前景カラー
    /// </summary>
    private System.Windows.Media.Brush _ratioForegroundBrush = System.Windows.Media.Brushes.Black;
    /// <summary>
    /// 割合値の背景ハイライトカラー
    /// </summary>
    private System.Windows.Media.Brush _ratioBackgroundBrush = System.Windows.Media.Brushes.Transparent;
    /// <summary>
    /// 割合値の単位
    /// </summary>
    private string _ratioUnit = "%";

    /// <summary>
    /// Ratio and RatioUnit are set after the base constructor. Unlike Value, the ratio is kept only
    /// as a number, and no text is derived from it in this class.
    /// </summary>
    public LabelValueRatioItemViewModel(string label, string value, double ratio, double? valueNumeric = null, bool? isIncreased = null, string unit = "", string ratioUnit = "%", bool hasHeadingBullet = false, bool hasIcon = false, bool hasNew = false, bool isLabelVisible = true) :
        base(label, value, valueNumeric, isIncreased, unit, hasHeadingBullet, hasIcon, hasNew, isLabelVisible)
    {
        Ratio = ratio;
        RatioUnit = ratioUnit;
    }
    /// <summary>
    /// 割合値
    /// </summary>
    public double Ratio { get => _ratio; set => SetProperty(ref _ratio, value); }
    /// <summary>
    /// 割合値を整数表記
    /// </summary>
    public bool IsRatioNumericInteger { get => _isRatioNumericInteger; set => SetProperty(ref _isRatioNumericInteger, value); }
    /// <summary>
    /// 割合値ToolTip表記
    /// </summary>
    public string? RatioToolTip { get => _ratioToolTip; set => SetProperty(ref _ratioToolTip, value); }
    /// <summary>
    /// 割合値表記の幅
    /// </summary>
    public int RatioWidth { get => _ratioWidth; set => SetProperty(ref _ratioWidth, value); }
    /// <summary>
    /// 割合値の前景カラー
    /// </summary>
    public Brush RatioForegroundBrush { get => _ratioForegroundBrush; set => SetProperty(ref _ratioForegroundBrush, value); }
    /// <summary>
    /// 割合値の背景ハイライトカラー
    /// </summary>
    public Brush RatioBackgroundBrush { get => _ratioBackgroundBrush; set => SetProperty(ref _ratioBackgroundBrush, value); }
    /// <summary>
    /// 割合値の単位
    /// </summary>
    public string RatioUnit { get => _ratioUnit; set => SetProperty(ref _ratioUnit, value); }

}

/// <summary>
/// VM for [base value/base ratio/changed value/changed ratio] display for Fuelling power mapping
/// </summary>
public class LabelValueRatioChangedItemViewModel : LabelValueRatioItemViewModel
{
    /// <summary>
    /// Fields for the compared value: _valueChanged is its text, and _valueChangedNumeric is the
    /// optional number that rewrites it.
    /// </summary>
    private string _labelChanged = "";
    private string _valueChanged = "";
    private double? _valueChangedNumeric;
    private double _ratioChanged;

    /// <summary>
    /// ValueChanged is assigned before ValueChangedNumeric, so a non-null number overrides the
    /// given text, as in the base constructor. The formatting uses IsValueNumericInteger, which
    /// still holds its default of true here, so 0.85 gives "1".
    /// </summary>
    public LabelValueRatioChangedItemViewModel(string label, string value, double ratio, bool? isIncreased, string labelChanged, string valueChanged, double ratioChanged, double? valueNumeric = null, double? valueChangedNumeric = null, string unit = "", string ratioUnit = "%", bool hasHeadingBullet = false, bool hasIcon = false, bool hasNew = false, bool isLabelVisible = true) :
        base(label, value, ratio, valueNumeric, isIncreased, unit, ratioUnit, hasHeadingBullet, hasIcon, hasNew, isLabelVisible)
    {
        LabelChanged = labelChanged;
        ValueChanged = valueChanged;
        ValueChangedNumeric = valueChangedNumeric;
        RatioChanged = ratioChanged;
    }

    /// <summary>
    /// 比較値のラベル
    /// </summary>
    public string LabelChanged { get => _labelChanged; set => SetProperty(ref _labelChanged, value); }

    /// <summary>
    /// 比較値の文字列表現
    /// </summary>
    public string ValueChanged { get => _valueChanged; set => SetProperty(ref _valueChanged, value); }

    /// <summary>
    /// 比較値
    /// </summary>
    public double? ValueChangedNumeric
    {
        get => _valueChangedNumeric;
        set
        {
            // The number is stored first, and the text is then formatted from the field.
            SetProperty(ref _valueChangedNumeric, value);
            // valueNumericとValueは同期させる

            if (_valueChangedNumeric.HasValue)
            {
                // Uses the base IsValueNumericInteger flag, so Value and ValueChanged share one
                // notation. Toggling that flag later reformats Value but leaves ValueChanged as it
                // was formatted here until this number is set again. Setting null keeps the
                // previous text.
                if (IsValueNumericInteger)
                {
                    ValueChanged = $"{_valueChangedNumeric:N0}";
                }
                else
                {
                    ValueChanged = $"{_valueChangedNumeric:N1}";
                }
            }
        }
    }

    /// <summary>
    /// 比較値（割合）
    /// </summary>
    public double RatioChanged { get => _ratioChanged; set => SetProperty(ref _ratioChanged, value); }

}

/// <summary>
/// VM for [base value/base ratio/changed value/changed ratio] display with diff (value/ratio) for Fuelling power mapping
/// </summary>
public class LabelValueRatioChangedDiffItemViewModel : LabelValueRatioChangedItemViewModel
{
    /// <summary>
    /// The value difference is held as ready-made text, while the ratio difference stays a number.
    /// </summary>
    private bool _isValueChangedDiffVisible;
    private string _valueChangedDiff = "";
    private double _ratioChangedDiff;

    /// <summary>
    /// All base arguments are forwarded by position, so their order must follow the base
    /// constructor, where ratio comes before isIncreased and the changed values. The diff is shown
    /// only when isValueChangedDiffVisible is true, and it defaults to false here, unlike in
    /// LabelValueChangedViewModel.
    /// </summary>
    public LabelValueRatioChangedDiffItemViewModel(string label, string value, double ratio, bool? isIncreased, string labelChanged, string valueChanged, double ratioChanged, string valueChangedDiff, double ratioChangedDiff, double? valueNumeric = null, double? valueChangedNumeric = null, string unit = "", string ratioUnit = "%", bool hasHeadingBullet = false, bool hasIcon = false, bool hasNew = false, bool isLabelVisible = true, bool isValueChangedDiffVisible = false) :
        base(label, value, ratio, isIncreased, labelChanged, valueChanged, ratioChanged, valueNumeric, valueChangedNumeric, unit, ratioUnit, hasHeadingBullet, hasIcon, hasNew, isLabelVisible)
    {
        ValueChangedDiff = valueChangedDiff;
        RatioChangedDiff = ratioChangedDiff;
        IsValueChangedDiffVisible = isValueChangedDiffVisible;
    }

    /// <summary>
    /// 比較値の差値を表記するかどうか
    /// </summary>
    public bool IsValueChangedDiffVisible { get => _isValueChangedDiffVisible; set => SetProperty(ref _isValueChangedDiffVisible, value); }
    /// <summary>
    /// 比較値の差値
    /// </summary>
    public string ValueChangedDiff { get => _valueChangedDiff; set => SetProperty(ref _valueChangedDiff, value); }
    /// <summary>
    /// 比較値（割合）の差
    /// </summary>
    public double RatioChangedDiff { get => _ratioChangedDiff; set => SetProperty(ref _ratioChangedDiff, value); }

}
