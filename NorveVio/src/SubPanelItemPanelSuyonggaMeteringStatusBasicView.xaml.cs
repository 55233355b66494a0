/*
 * Code-behind for a user control with no logic beyond loading its XAML; in the designer the
 * constructor returns before InitializeComponent, leaving the control uninitialized there.
 */
using FensaTia;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// SubPanelItemPanelSuyonggaMeteringStatusBasicView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class SubPanelItemPanelSuyonggaMeteringStatusBasicView : UserControl
    {
        public SubPanelItemPanelSuyonggaMeteringStatusBasicView()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            InitializeComponent();
        }
    }
}
