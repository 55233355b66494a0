/*
 * Window code-behind on MainWindowBase with only a constructor; the designer check skips loading
 * the XAML in design previews.
 */
using DorleZo;

namespace NorveVio
{
    public partial class CommunicationStatusAnalysisGridViewByHourWindow : MainWindowBase
    {

        public CommunicationStatusAnalysisGridViewByHourWindow()
        {
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
                return;

            InitializeComponent();
        }
        
    }
}
