/*
 * Code-behind for a user control with one bindable bool dependency property,
 * IsContentsInputEnabled, which defaults to true. The CLR property only wraps GetValue and
 * SetValue, so bindings, styles and code all set the same stored value.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;


namespace DorleZo;

/// <summary>
/// TextContentsInputView.xaml에 대한 상호 작용 논리
/// </summary>
public partial class TextContentsInputView : UserControl
{
    /////////////////////////////////////////////////////////////////////////
    // Constructors
    public TextContentsInputView()
    {
        // In the designer the constructor returns early, so InitializeComponent never runs and the
        // XAML content is not built.
        if (DesignerProperties.GetIsInDesignMode(this))
            return;

        this.InitializeComponent();
    }
    /////////////////////////////////////////////////////////////////////////


    /////////////////////////////////////////////////////////////////////////
    // Properties
    public bool IsContentsInputEnabled
    {
        // The cast to bool is valid because the property is registered as bool with default true.
        get { return (bool)GetValue(IsContentsInputEnabledProperty); }
        set { this.SetValue(IsContentsInputEnabledProperty, value); }
    }
    /////////////////////////////////////////////////////////////////////////


    /////////////////////////////////////////////////////////////////////////
    // Dependency Properties
    public static readonly DependencyProperty IsContentsInputEnabledProperty
        = DependencyProperty.Register(nameof(IsContentsInputEnabled), typeof(bool), typeof(TextContentsInputView)
            , new FrameworkPropertyMetadata(defaultValue: true));
    /////////////////////////////////////////////////////////////////////////
}
