/*
 * Window code-behind on MainWindowBase with only a constructor.
 */
using System.Windows;
using System.Windows.Controls;
using DorleZo;

namespace NorveVio
{
    public partial class CommunicationStatusAnalysisOverallWindow : MainWindowBase
    {
        // 생성자
        public CommunicationStatusAnalysisOverallWindow()
        {
            // In design mode the constructor returns early, so the designer never builds the
            // window's XAML content.
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
                return;

            InitializeComponent();
        }
    }
}
