using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NorveVio
{
    /// <summary>
    /// SidePanelView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class SidePanelView : UserControl
    {
        public SidePanelView()
        {
            // Skipping InitializeComponent in design mode leaves the designer an empty control, so
            // no named XAML element exists there.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            InitializeComponent();
        }

        /// <summary>
        /// Kept because the XAML may hook this handler, and removing it would break the build.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }       

        /// <summary>
        /// Hovering the comm-drop alarm button (or the popup it opens) keeps its day/hour popup
        /// open; leaving both closes it.
        /// </summary>
        private void CommDrop_MouseEnterLeave(object sender, MouseEventArgs e)
        {
            (DataContext as SidePanelViewModel)?.CommonMiniViewAlarmVM?.CommDropMouseEnterLeaveCommand.Execute(e.RoutedEvent == MouseEnterEvent);
        }

        private void CommDropPopup_MouseEnterLeave(object sender, MouseEventArgs e)
        {
            (DataContext as SidePanelViewModel)?.CommonMiniViewAlarmVM?.CommDropTooltipPopupMouseEnterLeaveCommand.Execute(e.RoutedEvent == MouseEnterEvent);
        }
    }
}
