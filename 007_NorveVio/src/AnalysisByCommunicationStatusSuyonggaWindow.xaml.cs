using System.Windows;
using System.Windows.Controls;
using DorleZo;
using NorveVio.viewModels.화면구분._050.통신관리.통신현황수용가별분석.수용가별통신현황분석;

namespace NorveVio
{
    public partial class AnalysisByCommunicationStatusSuyonggaWindow : MainWindowBase
    {

        public AnalysisByCommunicationStatusSuyonggaWindow()
        {
            // The design-mode check returns before InitializeComponent, so the designer never
            // builds the per-customer analysis content.
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
                return;

            InitializeComponent();
        }
    }
}
