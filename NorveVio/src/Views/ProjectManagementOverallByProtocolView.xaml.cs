/*
 * Loads the view's markup in the constructor through InitializeComponent, unless the control is in
 * design mode, where construction ends before any content is built.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

using LanvoRix;
using FensaTia;

namespace NorveVio.Views
{
    /// <summary>
    /// ProjectManagementOverallByProtocolView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ProjectManagementOverallByProtocolView : UserControl
    {
        public ProjectManagementOverallByProtocolView()
        {
            if( DesignerProperties.GetIsInDesignMode( this ) )
                return;

            InitializeComponent();
        }
    }
}
