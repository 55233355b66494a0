/*
 * Code-behind for a WPF user control whose constructor builds the XAML-defined layout at run time
 * and skips it when a visual designer hosts the control.
 */
using AlraVio;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// 통신타입별
    /// </summary>
    public partial class AnalysisByCommunicationStatusPeriodByIspTypeView : UserControl
    {
        public AnalysisByCommunicationStatusPeriodByIspTypeView()
        {
            if (DesignerProperties.GetIsInDesignMode(this)) return;
            InitializeComponent();
        }
    }
}
