/*
 * Builds the view's XAML content at construction, except in the designer, where the constructor
 * returns before InitializeComponent and leaves the control empty.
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
    /// ProjectManagementOverallByCommunicationTypeView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ProjectManagementOverallByCommunicationTypeView : UserControl
    {
        public ProjectManagementOverallByCommunicationTypeView()
        {
            if( DesignerProperties.GetIsInDesignMode( this ) )
                return;

            InitializeComponent();
        }
    }
}
