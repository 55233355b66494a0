/*
 * Code-behind for a WPF user control whose constructor loads its XAML layout only at run time and
 * leaves it unloaded inside a visual designer.
 */
using AlraVio;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// 업체별
    /// </summary>
    public partial class AnalysisByCommunicationStatusPeriodByCompanyView : UserControl
    {
        public AnalysisByCommunicationStatusPeriodByCompanyView()
        {
            if (DesignerProperties.GetIsInDesignMode(this)) return;
            InitializeComponent();
        }
    }
}
