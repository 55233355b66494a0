/*
 * Window code-behind on MainWindowBase with only a constructor; the XAML is loaded at run time but
 * skipped in the designer.
 */
using DorleZo;

namespace NorveVio
{
    public partial class CommunicationStatusAnalysisGridViewByDayWindow : MainWindowBase
    {

        public CommunicationStatusAnalysisGridViewByDayWindow()
        {
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
                return;

            InitializeComponent();
        }
        
    }
}
