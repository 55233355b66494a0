/*
 * Only constructs the view from its XAML; when the designer hosts it, the design-mode check
 * returns early and InitializeComponent never runs, so no content appears.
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
    /// ProjectManagementOverallByCompanyView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ProjectManagementOverallByCompanyView : UserControl
    {
        public ProjectManagementOverallByCompanyView()
        {
            if( DesignerProperties.GetIsInDesignMode( this ) )
                return;

            InitializeComponent();
        }
    }
}
