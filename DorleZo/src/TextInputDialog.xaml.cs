/*
 * Text input dialog that adds one bindable flag, IsAllTextSelectedOnLoad, which defaults to true
 * through its metadata. The CLR property only wraps GetValue and SetValue, so bindings and styles
 * that set it bypass that setter.
 */
using System.ComponentModel;
using System.Windows;

using LanvoRix;

namespace DorleZo
{
    #region Page Class
    /// <summary>
    /// TextInputDialog.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class TextInputDialog : DialogWindowBase
    {
        public static readonly DependencyProperty IsAllTextSelectedOnLoadProperty =
            DependencyProperty.Register(
                nameof(IsAllTextSelectedOnLoad),
                typeof(bool),
                typeof(TextInputDialog),
                new FrameworkPropertyMetadata(true));

        public bool IsAllTextSelectedOnLoad
        {
            get => (bool)GetValue(IsAllTextSelectedOnLoadProperty);
            set => SetValue(IsAllTextSelectedOnLoadProperty, value);
        }

        public TextInputDialog()
        {
            // In design mode the constructor returns at once, so the designer gets the window
            // without its XAML content.
            if (DesignerProperties.GetIsInDesignMode(this))
                return;

            InitializeComponent();
        }
    }
    #endregion

}
