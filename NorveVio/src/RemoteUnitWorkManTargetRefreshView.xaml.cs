/*
 * User control code-behind whose constructor loads the XAML content except in design mode.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// RemoteUnitWorkManTargetRefreshView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class RemoteUnitWorkManTargetRefreshView : UserControl
    {
        public RemoteUnitWorkManTargetRefreshView()
        {
            if (DesignerProperties.GetIsInDesignMode(this)) return;
            // Reached only at run time, where the markup is parsed into the control's content.
            InitializeComponent();
        }
    }
}
