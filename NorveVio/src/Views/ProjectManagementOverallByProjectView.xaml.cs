/*
 * Holds no logic beyond loading its XAML through InitializeComponent; in design mode the
 * constructor exits first, so the designer shows the control without that content.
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
    /// ProjectManagementOverallByProjectView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ProjectManagementOverallByProjectView : UserControl
    {
        public ProjectManagementOverallByProjectView()
        {
            if( DesignerProperties.GetIsInDesignMode( this ) )
                return;

            InitializeComponent();
        }
    }
}
