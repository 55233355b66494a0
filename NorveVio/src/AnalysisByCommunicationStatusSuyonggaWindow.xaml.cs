/*
 * Window code-behind on MainWindowBase that holds only a constructor, which loads the XAML when
 * not running inside the designer.
 */
using System.Windows;
using System.Windows.Controls;
using DorleZo;

namespace NorveVio
{
    public partial class AnalysisByCommunicationStatusSuyonggaWindow : MainWindowBase
    {

        public AnalysisByCommunicationStatusSuyonggaWindow()
        {
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
                return;

            InitializeComponent();
        }
    }
}
