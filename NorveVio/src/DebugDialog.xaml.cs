/*
 * Code-behind for a dialog window whose layout root Loaded and Unloaded handlers are wired but do
 * nothing.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// DebugDialog.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DebugDialog : DorleZo.DialogWindowBase
    {
        public DebugDialog()
        {
            // At design time the XAML content is never loaded, so named elements stay null there.
            if (DesignerProperties.GetIsInDesignMode(this))
                return;
            InitializeComponent();
        }

        private void LayoutRoot_Loaded(object sender, RoutedEventArgs e)
        {
        }
        private void LayoutRoot_Unloaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
