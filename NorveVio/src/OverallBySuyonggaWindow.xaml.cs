/*
 * Main window built on MainWindowBase whose XAML content is loaded only at run time, not in a
 * designer.
 */
using DorleZo;
using System.ComponentModel;

namespace NorveVio
{
    /// <summary>
    /// OverallBySuyonggaWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class OverallBySuyonggaWindow : MainWindowBase
    {
        public OverallBySuyonggaWindow()
        {
            // In a designer host the constructor returns before InitializeComponent, leaving the
            // window empty.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }
            InitializeComponent();
        }
    }
}
