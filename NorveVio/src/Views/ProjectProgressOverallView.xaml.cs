/*
 * Creates the view by running InitializeComponent on its XAML, but returns before that call under
 * the designer, so no markup content is built there.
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
    /// ProjectProgressOverallView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ProjectProgressOverallView : UserControl
    {
        public ProjectProgressOverallView()
        {
            if( DesignerProperties.GetIsInDesignMode( this ) )
                return;
            
            InitializeComponent();
        }
		
	}
}
