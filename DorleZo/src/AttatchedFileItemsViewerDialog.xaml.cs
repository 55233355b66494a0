/*
 * Dialog window that adds one bindable bool, IsAllTextSelectedOnLoad, to DialogWindowBase. The
 * property is registered with a default of true, so it stays on unless XAML, a style or a binding
 * sets it.
 */
using System.ComponentModel;
using System.Windows;

using LanvoRix;

namespace DorleZo
{
    #region Page Class
    /// <summary>
    /// AttatchedFileItemsViewerDialog.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class AttatchedFileItemsViewerDialog : DialogWindowBase
    {
        public static readonly DependencyProperty IsAllTextSelectedOnLoadProperty =
            DependencyProperty.Register(
                nameof(IsAllTextSelectedOnLoad),
                typeof(bool),
                typeof(AttatchedFileItemsViewerDialog),
                new FrameworkPropertyMetadata(true));

        public bool IsAllTextSelectedOnLoad
        {
            get => (bool)GetValue(IsAllTextSelectedOnLoadProperty);
            set => SetValue(IsAllTextSelectedOnLoadProperty, value);
        }

        public AttatchedFileItemsViewerDialog()
        {
            // In the designer the constructor returns before InitializeComponent, so the XAML
            // content is not loaded there.
            if (DesignerProperties.GetIsInDesignMode(this))
                return;

            InitializeComponent();
        }
    }
    #endregion

}
