/*
 * Code-behind for a WPF user control whose constructor loads its XAML layout only outside design
 * mode; the class also declares a handler for scroll events.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace NorveVio
{
    /// <summary>
    /// 사업단/업체별
    /// </summary>
    public partial class AnalysisByCommunicationStatusPeriodByProjectAndCompanyView : UserControl
    {
        public AnalysisByCommunicationStatusPeriodByProjectAndCompanyView()
        {
            // Inside a designer InitializeComponent is skipped, so the control shows none of its
            // XAML content there.
            if (DesignerProperties.GetIsInDesignMode(this)) return;
            InitializeComponent();
        }

        private void ItemsControl_Scroll(object sender, ScrollEventArgs e)
        {
        }
    }
}
