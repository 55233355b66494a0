/*
 * Code-behind for a DialogWindowBase dialog whose constructor loads its XAML markup, except when a
 * designer creates the instance.
 */
using DorleZo;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace NorveVio
{
    /// <summary>
    /// MeterUnitRegisterTargetConfirmDialog.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MeterUnitRegisterTargetConfirmDialog : DialogWindowBase
    {
        public MeterUnitRegisterTargetConfirmDialog()
        {
            // In design mode the constructor stops here, and this code does not load the markup.
            if (DesignerProperties.GetIsInDesignMode(this)) return;
            InitializeComponent();
        }
    }
}
