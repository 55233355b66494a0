/*
 * Defines a content control that carries a title, a title style and brush, tooltip text, and a
 * badge image, position and type as dependency properties, so that a template and bindings can
 * read them. The static constructor points the control at a default style keyed by its own type
 * and removes the control from Tab navigation. When the template is applied, a non-null TitleStyle
 * is copied onto the template's PART_Text text block. The other properties have no effect in this
 * class and only show through the template.
 */
using FensaTia;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DorleZo;

/// <summary>
/// 表示情報表示用のラベルコントロールを表します。
/// </summary>
public class InformationLabel : ContentControl
{
    #region 依存関係プロパティ

    /// <summary>
    /// Title の依存関係プロパティを識別します。
    /// </summary>
    public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(nameof(Title),
            typeof(string), typeof(InformationLabel), new FrameworkPropertyMetadata(null));

    /// <summary>
    /// TitleStyle の依存関係プロパティを識別します。
    /// </summary>
    public static readonly DependencyProperty TitleStyleProperty = DependencyProperty.Register(
            nameof(TitleStyle), typeof(Style), typeof(InformationLabel), new FrameworkPropertyMetadata(null));

    /// <summary>
    /// TitleForeground の依存関係プロパティを識別します。
    /// </summary>
    public static readonly DependencyProperty TitleForegroundProperty = DependencyProperty.Register(
            nameof(TitleForeground), typeof(Brush), typeof(InformationLabel), new FrameworkPropertyMetadata(null));

    /// <summary>
    /// ToolTipText の依存関係プロパティを識別します。
    /// </summary>
    public static readonly DependencyProperty ToolTipTextProperty = DependencyProperty.Register(nameof(ToolTipText),
            typeof(string), typeof(InformationLabel), new FrameworkPropertyMetadata(null));

    #region バッジ関連
    /// <summary>
    /// BadgeImageSourceNormal の依存関係プロパティを識別します。
    /// </summary>
    public static readonly DependencyProperty BadgeImageSourceNormalProperty = DependencyProperty.Register(
            nameof(BadgeImageSourceNormal), typeof(ImageSource), typeof(InformationLabel), new FrameworkPropertyMetadata(null));
    /// <summary>
    /// BadgePosition の依存関係プロパティを識別します。
    /// </summary>
    public static readonly DependencyProperty BadgePositionProperty = DependencyProperty.Register(
            nameof(BadgePosition), typeof(BadgePosition), typeof(InformationLabel),
            new FrameworkPropertyMetadata(DorleZo.BadgePosition.Left));


    /// <summary>
    /// BadgeType の依存関係プロパティを識別します。
    /// </summary>
    public static readonly DependencyProperty BadgeTypeProperty = DependencyProperty.Register(nameof(BadgeType),
        typeof(BadgeType), typeof(InformationLabel), new FrameworkPropertyMetadata(BadgeType.Exclamation));
    #endregion
    #endregion

    /// <summary>
    /// Metadata overrides must be made here, before any instance exists. Without the
    /// DefaultStyleKey override the control would inherit ContentControl's key and pick up that
    /// style, which has no place for the title or badge.
    /// </summary>
    static InformationLabel()
    {
        // スタイルの定義を明示的にウィンドウ毎に検索無しでも反映
        DefaultStyleKeyProperty.OverrideMetadata(typeof(InformationLabel),
                new FrameworkPropertyMetadata(typeof(InformationLabel)));

        // フォーカス移動にこのコントロールを含めない
        IsTabStopProperty.OverrideMetadata(typeof(InformationLabel), new FrameworkPropertyMetadata(false));
    }

    #region 依存プロパティのプロパティラッパー

    /// <summary>
    /// タイトルを取得または設定します。
    /// </summary>
    public string Title
    {
        // The wrappers only forward to GetValue and SetValue, so styles, bindings and animations
        // on the registered property are honoured. XAML bindings call SetValue directly and skip
        // this wrapper.
        get { return (string)GetValue(TitleProperty); }
        set { SetValue(TitleProperty, value); }
    }
    /// <summary>
    /// タイトルのスタイルを取得または設定します。
    /// </summary>
    public Style TitleStyle
    {
        get { return (Style)GetValue(TitleStyleProperty); }
        set { SetValue(TitleStyleProperty, value); }
    }
    /// <summary>
    /// タイトルの文字色を取得または設定します。
    /// </summary>
    public Brush TitleForeground
    {
        get { return (Brush)GetValue(TitleForegroundProperty); }
        set { SetValue(TitleForegroundProperty, value); }
    }
    /// <summary>
    /// ツールチップに表示する文字列を指定します。
    /// </summary>
    public string ToolTipText
    {
        get { return (string)GetValue(ToolTipTextProperty); }
        set { SetValue(ToolTipTextProperty, value); }
    }
    /// <summary>
    /// バッジ表示する画像を取得または設定します。
    /// </summary>
    public ImageSource BadgeImageSourceNormal
    {
        get { return (ImageSource)GetValue(BadgeImageSourceNormalProperty); }
        set { SetValue(BadgeImageSourceNormalProperty, value); }
    }
    /// <summary>
    /// バッジ表示する位置を取得または設定します。
    /// </summary>
    public BadgePosition BadgePosition
    {
        // When unset, this returns BadgePosition.Left from the registered metadata; BadgeType
        // likewise defaults to Exclamation.
        get { return (BadgePosition)GetValue(BadgePositionProperty); }
        set { SetValue(BadgePositionProperty, value); }
    }
    /// <summary>
    /// バッジ表示する種類を取得または設定します。
    /// </summary>
    public BadgeType BadgeType
    {
        get { return (BadgeType)GetValue(BadgeTypeProperty); }
        set { SetValue(BadgeTypeProperty, value); }
    }
    #endregion

    /// <summary>
    /// アプリケーション コードまたは内部プロセス(<see cref="BuildWindowCore"/> など) から
    /// <see cref="Control.ApplyTemplate"/> を呼び出すときに呼び出します。
    /// </summary>
    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();

        // The part is looked up by name each time the template is applied. If there is no
        // TextBlock named PART_Text, or TitleStyle is null, the text block keeps the style the
        // template gave it.
        if (GetTemplateChild("PART_Text") is TextBlock textBlock && TitleStyle is not null)
        {
            // TitleStyle is applied only here, and its property has no change callback. Setting
            // TitleStyle after the template is applied does not restyle the text block until the
            // template is applied again.
            textBlock.Style = TitleStyle;
        }
    }
}
