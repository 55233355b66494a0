/*
 * Code-behind for a WPF user control whose constructor loads the XAML layout only when a designer
 * is not hosting it.
 */
using LanvoRix;
using FensaTia;
using FenteTro;
using System.Windows;
using System.Windows.Controls;


namespace NorveVio
{
    /// <summary>
    /// CommunicationManagementOverallView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class CommunicationManagementOverallView : UserControl
    {
        public CommunicationManagementOverallView()
        {
            // Under design-time hosting InitializeComponent is skipped.
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
                return;

            InitializeComponent();
        }
    }
}
