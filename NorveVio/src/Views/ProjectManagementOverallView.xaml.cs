/*
 * The constructor alone builds the view from XAML; the design-mode check comes first, so in the
 * designer InitializeComponent is skipped and the control stays empty.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

using LanvoRix;
using FensaTia;
using EldaVio;


namespace NorveVio.Views
{
    /// <summary>
    /// ProjectManagementOverallView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ProjectManagementOverallView : UserControl
    {
        public ProjectManagementOverallView()
        {
            if( DesignerProperties.GetIsInDesignMode( this ) )
                return;

            InitializeComponent();
        }
    }
}
