/*
 * Implements a numeric entry control whose value is held as a string in Text and adjusted through
 * three template parts found in OnApplyTemplate: a text box and up and down repeat buttons. The
 * buttons parse Text, move the value by Step within MaxValue or MinValue, and write it back
 * formatted with Format. When the text box loses focus, the value is reformatted and raised to at
 * least MinValue. Separately, the Text change callback blanks null or whitespace text and lowers
 * any parsed value above MaxValue, so the upper bound also holds for bound or typed values. Every
 * write goes through Text and so re-enters that callback.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace DorleZo;

/// <summary>
/// 数値入力と増減ボタンを備えたコントロールを表します。
/// </summary>
[TemplatePart(Name = "PART_TextBox", Type = typeof(TextBox))]
[TemplatePart(Name = "PART_UpButton", Type = typeof(RepeatButton))]
[TemplatePart(Name = "PART_DownButton", Type = typeof(RepeatButton))]
public class NumericUpDown : Control
{
    /// <summary>
    /// These template parts stay null until OnApplyTemplate runs, and remain null if the template
    /// lacks them; each one is null-checked before its handler is attached.
    /// </summary>
    private TextBox? _textBox;
    private RepeatButton? _upButton;
    private RepeatButton? _downButton;

    #region 依存関係プロパティ
    /// <summary>
    /// Text の依存関係プロパティを識別します。
    /// </summary>
    public static readonly DependencyProperty TextProperty = DependencyProperty.Register(nameof(Text),
            typeof(string), typeof(NumericUpDown),
            new FrameworkPropertyMetadata("0",
                FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                new PropertyChangedCallback(OnTextChanged)));

    /// <summary>
    /// MaxValue の依存関係プロパティを識別します。
    /// </summary>
    public static readonly DependencyProperty MaxValueProperty = DependencyProperty.Register(nameof(MaxValue),
            typeof(double), typeof(NumericUpDown), new FrameworkPropertyMetadata(double.MaxValue));

    /// <summary>
    /// MinValue の依存関係プロパティを識別します。
    /// </summary>
    public static readonly DependencyProperty MinValueProperty = DependencyProperty.Register(nameof(MinValue),
            typeof(double), typeof(NumericUpDown), new FrameworkPropertyMetadata(double.MinValue));

    /// <summary>
    /// Format の依存関係プロパティを識別します。
    /// </summary>
    public static readonly DependencyProperty FormatProperty = DependencyProperty.Register(nameof(Format),
            typeof(string), typeof(NumericUpDown), new FrameworkPropertyMetadata(""));

    /// <summary>
    /// Step の依存関係プロパティを識別します。
    /// </summary>
    public static readonly DependencyProperty StepProperty = DependencyProperty.Register(nameof(Step),
            typeof(double), typeof(NumericUpDown), new FrameworkPropertyMetadata(1.0));
    #endregion

    /// <summary>
    /// The control itself is skipped by Tab navigation; its template parts keep their own focus
    /// settings.
    /// </summary>
    static NumericUpDown()
    {
        IsTabStopProperty.OverrideMetadata(typeof(NumericUpDown), new FrameworkPropertyMetadata(false));
    }

    /// <summary>
    /// テキストボックスの最大値上限を一括制御します
    /// </summary>
    public static double LimitMaxValue { get; set; }

    /// <summary>
    /// Runs after every change of Text, including the changes made inside it. Nothing happens when
    /// the old value was null. Null or whitespace-only text becomes "". A parsed value above
    /// MaxValue is replaced by MaxValue.ToString(), without Format. For example, MaxValue 100 and
    /// Text "150" give "100"; the re-entry then parses 100, which is not above the maximum, so it
    /// stops. MinValue is not checked here.
    /// </summary>
    private static void OnTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is not NumericUpDown numericUpDown)
            return;

        if (e.OldValue is not null)
        {
            if (e.NewValue is null)
            {
                numericUpDown.Text = "";
            }
            else
            {
                if (e.NewValue is string strValue && string.IsNullOrWhiteSpace(strValue))
                {
                    numericUpDown.Text = "";
                }
                else
                {
                    // TryParse uses the current culture. Text that does not parse, such as "abc",
                    // is left as typed.
                    if (double.TryParse(e.NewValue.ToString(), out double value) && value > numericUpDown.MaxValue)
                    {
                        numericUpDown.Text = numericUpDown.MaxValue.ToString();
                    }
                }
            }
        }
    }

    #region 依存プロパティのプロパティラッパー

    /// <summary>
    /// 表示するテキストを取得または設定します。
    /// </summary>
    public string Text
    {
        get { return (string)GetValue(TextProperty); }
        set { SetValue(TextProperty, value); }
    }
    /// <summary>
    /// テキストを数値に変換した際の最大値を取得または設定します。
    /// </summary>
    public double MaxValue
    {
        get { return (double)GetValue(MaxValueProperty); }
        set { SetValue(MaxValueProperty, value); }
    }
    /// <summary>
    /// テキストを数値に変換した際の最小値を取得または設定します。
    /// </summary>
    public double MinValue
    {
        get { return (double)GetValue(MinValueProperty); }
        set { SetValue(MinValueProperty, value); }
    }
    /// <summary>
    /// フォーマット文字列を取得または設定します。
    /// </summary>
    public string Format
    {
        get { return (string)GetValue(FormatProperty); }
        set { SetValue(FormatProperty, value); }
    }
    /// <summary>
    /// ステップ数を取得または設定します。
    /// </summary>
    public double Step
    {
        get { return (double)GetValue(StepProperty); }
        set { SetValue(StepProperty, value); }
    }
    #endregion

    /// <summary>
    /// アプリケーション コードまたは内部プロセス(<see cref="BuildWindowCore"/> など) から
    /// <see cref="Control.ApplyTemplate"/> を呼び出すときに呼び出します。
    /// </summary>
    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();

        #region テンプレートパーツ取得
        // Parts are fetched by name with as, so a missing part, or one of the wrong type, gives
        // null rather than an exception.
        _textBox = GetTemplateChild("PART_TextBox") as TextBox;
        _upButton = GetTemplateChild("PART_UpButton") as RepeatButton;
        _downButton = GetTemplateChild("PART_DownButton") as RepeatButton;
        #endregion

        #region ハンドラ追加
        if (_textBox is not null)
        {
            // Removing the handler before adding it keeps a single subscription if the template is
            // reapplied and returns the same element. Both buttons follow the same pattern.
            _textBox.LostFocus -= TextBox_LostFocus;
            _textBox.LostFocus += TextBox_LostFocus;
        }

        if (_upButton is not null)
        {
            _upButton.Click -= UpButton_Click;
            _upButton.Click += UpButton_Click;
        }

        if (_downButton is not null)
        {
            _downButton.Click -= DownButton_Click;
            _downButton.Click += DownButton_Click;
        }
        #endregion
    }

    private void TextBox_LostFocus(object sender, RoutedEventArgs e)
    {
        // Only the lower bound is enforced on focus loss; values above MaxValue are already
        // lowered by OnTextChanged.
        double min = MinValue;

        if (double.TryParse(Text, out double current))
        {
            if (current < min)
            {
                current = min;
            }

            // With the default empty Format, double.ToString behaves like the general format, so
            // 3.0 is written as "3".
            Text = current.ToString(Format);
        }
        else
        {
            // TryParse sets current to 0 on failure, so empty or invalid text becomes 0, raised to
            // MinValue if that is larger. With MinValue 5 and Text "abc", Text becomes "5".
            if (current < min)
            {
                current = min;
            }

            Text = current.ToString(Format);
        }
    }

    private void UpButton_Click(object sender, RoutedEventArgs e)
    {
        double max = MaxValue;          // テキストコントロールに指定されている最大値を取得する

        if (double.TryParse(Text, out double current))
        {
            // Step is added only while the value is below the maximum, and the result is then
            // clamped. For example, current 9.5, Step 1 and MaxValue 10 give 10.5, clamped to 10.
            // At or above the maximum the value is kept but still rewritten with Format.
            if (current < max)
            {
                current += Step;

                if (current > max)
                {
                    current = max;
                }
            }

            Text = current.ToString(Format);
        }
        else
        {
            // A failed parse leaves current at 0, so a click on empty or invalid text yields 0 +
            // Step, which is 1 by default, subject to the same clamp.
            if (current < max)
            {
                current += Step;

                if (current > max)
                {
                    current = max;
                }
            }

            Text = current.ToString(Format);
        }
    }

    private void DownButton_Click(object sender, RoutedEventArgs e)
    {
        double min = MinValue;

        if (double.TryParse(Text, out double current))
        {
            // This mirrors the up button: Step is subtracted while the value is above MinValue,
            // then clamped. For example, current 0.5, Step 1 and MinValue 0 give -0.5, then 0.
            if (current > min)
            {
                current -= Step;

                if (current < min)
                {
                    current = min;
                }
            }

            Text = current.ToString(Format);
        }
        else
        {
            // Invalid text also starts from 0, so with the default MinValue one click yields -1.
            if (current > min)
            {
                current -= Step;

                if (current < min)
                {
                    current = min;
                }
            }

            Text = current.ToString(Format);
        }
    }
}
