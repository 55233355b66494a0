/*
 * Code-behind for a WPF UserControl whose constructor builds the elements declared in its XAML.
 */
using DorleZo;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// MeterUnitWorkManTargetManagementView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MeterUnitWorkManTargetManagementView : UserControl
    {
        public MeterUnitWorkManTargetManagementView()
        {
            // Controls named in the markup stay null until this call completes.
            InitializeComponent();
        }
    }
}
