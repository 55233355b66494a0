/*
 * Code-behind for a DialogWindowBase dialog whose content is all declared in XAML.
 */
using DorleZo;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// RegisterManualMeterHistoryDialog.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class RegisterManualMeterHistoryDialog : DialogWindowBase
    {
        public RegisterManualMeterHistoryDialog()
        {
            // Design-time instances stop here, so fields for XAML-named elements stay unset and
            // nothing is built.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }
            InitializeComponent();
        }
    }
}
